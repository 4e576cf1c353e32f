// Stands in for the Java classes the VM loads: each class the binding and the stand-ins name, with
// the constructors and methods they call, mapped to the Java-side objects of this folder.
using System.Collections.Generic;
using System.Linq;
using JavaSide.Segmented;

namespace JavaSide
{
	internal static class ClassPath
	{
		// Constructors with nothing to do beyond what allocation sets.
		static readonly JavaMethod Init = (self, args) => null;

		static readonly JavaClass Object = new JavaClass("java/lang/Object", null, () => new JavaObject());

		/// <summary>
		/// Android's Context is abstract and cannot be built like this; here a plain object with a
		/// do-nothing no-argument constructor stands in.
		/// </summary>
		static readonly JavaClass Context = new JavaClass("android/content/Context", Object, () => new JavaObject())
			.Method("<init>", "()V", Init);

		static readonly JavaClass View = new JavaClass("android/view/View", Object, () => new JavaView());

		static readonly JavaClass RadioGroup = new JavaClass("android/widget/RadioGroup", View, () => new JavaRadioGroup());

		/// <summary>
		/// Unlike Android's RadioButton, this constructor ignores its Context argument and runs no
		/// code beyond allocation.
		/// </summary>
		static readonly JavaClass RadioButton = new JavaClass("android/widget/RadioButton", View, () => new JavaRadioButton())
			.Method("<init>", "(Landroid/content/Context;)V", Init);

		static readonly JavaClass SegmentedGroup = new JavaClass("info/jaldalin/android/segmented/SegmentedGroup", RadioGroup, () => new JavaSegmentedGroup())
			.Method("<init>", "(Landroid/content/Context;)V", Init)
			.Method("<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", Init)
			.Method("setTintColor", "(I)V", (self, args) => {
				((JavaSegmentedGroup)self).SetTintColor(args[0].I);
				return null;
			})
			.Method("setTintColor", "(II)V", (self, args) => {
				((JavaSegmentedGroup)self).SetTintColor(args[0].I, args[1].I);
				return null;
			})
			.Method("updateBackground", "()V", (self, args) => {
				((JavaSegmentedGroup)self).UpdateBackground();
				return null;
			});

		static readonly JavaClass LayoutSelector = new JavaClass("info/jaldalin/android/segmented/SegmentedGroup$LayoutSelector", Object, () => new JavaLayoutSelector())
			.Method("<init>", "(Linfo/jaldalin/android/segmented/SegmentedGroup;F)V", (self, args) => {
				var selector = (JavaLayoutSelector)self;
				selector.Owner = Android.Runtime.JNIEnv.Deref<JavaSegmentedGroup>(args[0].L);
				selector.Radius = args[1].F;
				return null;
			})
			.Method("getSelected", "()I", (self, args) => ((JavaLayoutSelector)self).GetSelected())
			.Method("getUnselected", "()I", (self, args) => ((JavaLayoutSelector)self).GetUnselected())
			.Method("getChildRadii", "(Landroid/view/View;)[F", (self, args) => ((JavaLayoutSelector)self).GetChildRadii(Android.Runtime.JNIEnv.Deref<JavaView>(args[0].L)));

		public static readonly Dictionary<string, JavaClass> Classes = new[] {
			Object, Context, View, RadioGroup, RadioButton, SegmentedGroup, LayoutSelector
		}.ToDictionary(c => c.Name);
	}
}

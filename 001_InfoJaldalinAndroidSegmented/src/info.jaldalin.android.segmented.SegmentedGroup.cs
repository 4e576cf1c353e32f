/*
 * Exposes a Java RadioGroup subclass and its nested LayoutSelector to C# through JNI. Each public
 * virtual member looks up its Java method ID on first use, caches it in a static field and calls
 * the Java method. The Get...Handler methods and n_ methods carry calls the other way. The
 * handlers build cached delegates that Java uses, and each n_ method finds the managed wrapper for
 * the Java object and calls the virtual member, so managed overrides run. The constructors decide
 * between creating the exact Java class and creating a managed subclass's peer.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Info.Jaldalin.Android.Segmented
{
	[Register("info/jaldalin/android/segmented/SegmentedGroup", DoNotGenerateAcw = true)]
	public class SegmentedGroup : RadioGroup
	{
		/// <summary>
		/// Class handle cache filled by JNIEnv.FindClass on the first read of class_ref.
		/// </summary>
		internal static IntPtr java_class_handle;
		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;
		static IntPtr id_ctor_Landroid_content_Context_;
		/// <summary>
		/// Each cb_ delegate is created once and kept referenced here; each id_ field is filled
		/// lazily and shared by all instances.
		/// </summary>
		static Delegate cb_setTintColor_I;
		static IntPtr id_setTintColor_I;
		static Delegate cb_setTintColor_II;
		static IntPtr id_setTintColor_II;
		static Delegate cb_updateBackground;
		static IntPtr id_updateBackground;

		internal static IntPtr class_ref
		{
			get { return JNIEnv.FindClass("info/jaldalin/android/segmented/SegmentedGroup", ref java_class_handle); }
		}

		protected override IntPtr ThresholdClass
		{
			get { return class_ref; }
		}

		protected override Type ThresholdType
		{
			get { return typeof(SegmentedGroup); }
		}

		/// <summary>
		/// Wraps an existing Java SegmentedGroup; used when Java hands an object to managed code.
		/// </summary>
		protected SegmentedGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		[Register(".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public SegmentedGroup(Context context, IAttributeSet attrs) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java object already exists, so no second one is created.
			if (Handle != IntPtr.Zero)
				return;

			// The signature has to match the Java constructor exactly, or the lookup of the method
			// ID fails.
			const string signature = "(Landroid/content/Context;Landroid/util/AttributeSet;)V";
			JValue[] args = { new JValue(context), new JValue(attrs) };

			// A managed subclass is instantiated by its own type so that its Java peer, not the
			// base class, is constructed.
			if (GetType() != typeof(SegmentedGroup)) {
				SetHandle(JNIEnv.StartCreateInstance(GetType(), signature, args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, signature, args);
				return;
			}

			if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ = JNIEnv.GetMethodID(class_ref, "<init>", signature);

			SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, args);
		}

		[Register(".ctor", "(Landroid/content/Context;)V", "")]
		public SegmentedGroup(Context context) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			const string signature = "(Landroid/content/Context;)V";
			JValue[] args = { new JValue(context) };

			if (GetType() != typeof(SegmentedGroup)) {
				SetHandle(JNIEnv.StartCreateInstance(GetType(), signature, args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, signature, args);
				return;
			}

			if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
				id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID(class_ref, "<init>", signature);

			SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Landroid_content_Context_, args), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Landroid_content_Context_, args);
		}

		/// <summary>
		/// Named in the Register attribute on SetTintColor(int); it returns the single delegate
		/// that routes Java's setTintColor(int) to n_SetTintColor_I.
		/// </summary>
		static Delegate GetSetTintColor_IHandler()
		{
			if (cb_setTintColor_I == null)
				cb_setTintColor_I = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, int>(n_SetTintColor_I));
			return cb_setTintColor_I;
		}

		/// <summary>
		/// Resolves the managed wrapper without taking ownership of the Java reference, then makes
		/// a virtual call so any managed override runs.
		/// </summary>
		static void n_SetTintColor_I(IntPtr jnienv, IntPtr native__this, int color)
		{
			var self = Java.Lang.Object.GetObject<SegmentedGroup>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			self.SetTintColor(color);
		}

		[Register("setTintColor", "(I)V", "GetSetTintColor_IHandler")]
		public virtual void SetTintColor(int color)
		{
			if (id_setTintColor_I == IntPtr.Zero)
				id_setTintColor_I = JNIEnv.GetMethodID(class_ref, "setTintColor", "(I)V");

			JValue[] args = { new JValue(color) };

			// When the runtime type is a subclass, a virtual Java call would reach the subclass's
			// Java override, which calls back into managed code. A base call would then loop, so
			// the base Java method is called nonvirtually. Its method ID is looked up again on
			// each such call.
			if (GetType() == ThresholdType)
				JNIEnv.CallVoidMethod(Handle, id_setTintColor_I, args);
			else
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setTintColor", "(I)V"), args);
		}

		static Delegate GetSetTintColor_IIHandler()
		{
			if (cb_setTintColor_II == null)
				cb_setTintColor_II = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr, int, int>(n_SetTintColor_II));
			return cb_setTintColor_II;
		}

		/// <summary>
		/// Java-to-managed entry for the two-int overload; both ints are passed through unchanged.
		/// </summary>
		static void n_SetTintColor_II(IntPtr jnienv, IntPtr native__this, int color, int checkedTextColor)
		{
			var self = Java.Lang.Object.GetObject<SegmentedGroup>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			self.SetTintColor(color, checkedTextColor);
		}

		[Register("setTintColor", "(II)V", "GetSetTintColor_IIHandler")]
		public virtual void SetTintColor(int color, int checkedTextColor)
		{
			if (id_setTintColor_II == IntPtr.Zero)
				id_setTintColor_II = JNIEnv.GetMethodID(class_ref, "setTintColor", "(II)V");

			JValue[] args = { new JValue(color), new JValue(checkedTextColor) };

			if (GetType() == ThresholdType)
				JNIEnv.CallVoidMethod(Handle, id_setTintColor_II, args);
			else
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "setTintColor", "(II)V"), args);
		}

		static Delegate GetUpdateBackgroundHandler()
		{
			if (cb_updateBackground == null)
				cb_updateBackground = JNINativeWrapper.CreateDelegate(new Action<IntPtr, IntPtr>(n_UpdateBackground));
			return cb_updateBackground;
		}

		/// <summary>
		/// Java-to-managed entry for updateBackground; it dispatches virtually to the managed
		/// wrapper.
		/// </summary>
		static void n_UpdateBackground(IntPtr jnienv, IntPtr native__this)
		{
			var self = Java.Lang.Object.GetObject<SegmentedGroup>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			self.UpdateBackground();
		}

		[Register("updateBackground", "()V", "GetUpdateBackgroundHandler")]
		public virtual void UpdateBackground()
		{
			if (id_updateBackground == IntPtr.Zero)
				id_updateBackground = JNIEnv.GetMethodID(class_ref, "updateBackground", "()V");

			// Takes no arguments, so no JValue array is built; the choice between virtual and
			// nonvirtual calls follows SetTintColor.
			if (GetType() == ThresholdType)
				JNIEnv.CallVoidMethod(Handle, id_updateBackground);
			else
				JNIEnv.CallNonvirtualVoidMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "updateBackground", "()V"));
		}

		/// <summary>
		/// Wraps the Java nested class SegmentedGroup$LayoutSelector, whose constructor takes its
		/// owning group and a float radius.
		/// </summary>
		[Register("info/jaldalin/android/segmented/SegmentedGroup$LayoutSelector", DoNotGenerateAcw = true)]
		public class LayoutSelector : Java.Lang.Object
		{
			internal static IntPtr java_class_handle;
			static IntPtr id_ctor_Linfo_jaldalin_android_segmented_SegmentedGroup_F;
			static Delegate cb_getSelected;
			static IntPtr id_getSelected;
			static Delegate cb_getUnselected;
			static IntPtr id_getUnselected;
			static Delegate cb_getChildRadii_Landroid_view_View_;
			static IntPtr id_getChildRadii_Landroid_view_View_;

			internal static IntPtr class_ref
			{
				get { return JNIEnv.FindClass("info/jaldalin/android/segmented/SegmentedGroup$LayoutSelector", ref java_class_handle); }
			}

			protected override IntPtr ThresholdClass
			{
				get { return class_ref; }
			}

			protected override Type ThresholdType
			{
				get { return typeof(LayoutSelector); }
			}

			protected LayoutSelector(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			/// <summary>
			/// The owner and the radius become the two Java constructor arguments in that order.
			/// </summary>
			[Register(".ctor", "(Linfo/jaldalin/android/segmented/SegmentedGroup;F)V", "")]
			public LayoutSelector(SegmentedGroup owner, float radius) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				JValue[] args = { new JValue(owner), new JValue(radius) };

				if (GetType() != typeof(LayoutSelector)) {
					// The type of the first parameter comes from the class that encloses the
					// runtime type. For a subclass nested in SegmentedGroup this gives
					// "(Linfo/jaldalin/android/segmented/SegmentedGroup;F)V".
					string signature = "(L" + JNIEnv.GetJniName(GetType().DeclaringType) + ";F)V";
					SetHandle(JNIEnv.StartCreateInstance(GetType(), signature, args), JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance(Handle, signature, args);
					return;
				}

				// The constructor ID for the exact class is looked up only once.
				if (id_ctor_Linfo_jaldalin_android_segmented_SegmentedGroup_F == IntPtr.Zero)
					id_ctor_Linfo_jaldalin_android_segmented_SegmentedGroup_F = JNIEnv.GetMethodID(class_ref, "<init>", "(Linfo/jaldalin/android/segmented/SegmentedGroup;F)V");

				SetHandle(JNIEnv.StartCreateInstance(class_ref, id_ctor_Linfo_jaldalin_android_segmented_SegmentedGroup_F, args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance(Handle, class_ref, id_ctor_Linfo_jaldalin_android_segmented_SegmentedGroup_F, args);
			}

			/// <summary>
			/// Returns the cached delegate that lets Java's getSelected reach the managed Selected
			/// getter.
			/// </summary>
			static Delegate GetGetSelectedHandler()
			{
				if (cb_getSelected == null)
					cb_getSelected = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, int>(n_GetSelected));
				return cb_getSelected;
			}

			static int n_GetSelected(IntPtr jnienv, IntPtr native__this)
			{
				var self = Java.Lang.Object.GetObject<LayoutSelector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return self.Selected;
			}

			/// <summary>
			/// Forwards to Java getSelected()I, using the same split between virtual and nonvirtual
			/// calls as the other members.
			/// </summary>
			public virtual int Selected
			{
				[Register("getSelected", "()I", "GetGetSelectedHandler")]
				get {
					if (id_getSelected == IntPtr.Zero)
						id_getSelected = JNIEnv.GetMethodID(class_ref, "getSelected", "()I");

					if (GetType() == ThresholdType)
						return JNIEnv.CallIntMethod(Handle, id_getSelected);
					return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getSelected", "()I"));
				}
			}

			static Delegate GetGetUnselectedHandler()
			{
				if (cb_getUnselected == null)
					cb_getUnselected = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, int>(n_GetUnselected));
				return cb_getUnselected;
			}

			static int n_GetUnselected(IntPtr jnienv, IntPtr native__this)
			{
				var self = Java.Lang.Object.GetObject<LayoutSelector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return self.Unselected;
			}

			public virtual int Unselected
			{
				[Register("getUnselected", "()I", "GetGetUnselectedHandler")]
				get {
					if (id_getUnselected == IntPtr.Zero)
						id_getUnselected = JNIEnv.GetMethodID(class_ref, "getUnselected", "()I");

					if (GetType() == ThresholdType)
						return JNIEnv.CallIntMethod(Handle, id_getUnselected);
					return JNIEnv.CallNonvirtualIntMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getUnselected", "()I"));
				}
			}

			static Delegate GetGetChildRadii_Landroid_view_View_Handler()
			{
				if (cb_getChildRadii_Landroid_view_View_ == null)
					cb_getChildRadii_Landroid_view_View_ = JNINativeWrapper.CreateDelegate(new Func<IntPtr, IntPtr, IntPtr, IntPtr>(n_GetChildRadii_Landroid_view_View_));
				return cb_getChildRadii_Landroid_view_View_;
			}

			/// <summary>
			/// Wraps the Java view without taking ownership and calls the managed GetChildRadii. It
			/// then copies the returned managed float array into a new Java array, whose handle
			/// goes back to Java.
			/// </summary>
			static IntPtr n_GetChildRadii_Landroid_view_View_(IntPtr jnienv, IntPtr native__this, IntPtr native_view)
			{
				var self = Java.Lang.Object.GetObject<LayoutSelector>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var view = Java.Lang.Object.GetObject<View>(native_view, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.NewArray(self.GetChildRadii(view));
			}

			[Register("getChildRadii", "(Landroid/view/View;)[F", "GetGetChildRadii_Landroid_view_View_Handler")]
			public virtual float[] GetChildRadii(View view)
			{
				if (id_getChildRadii_Landroid_view_View_ == IntPtr.Zero)
					id_getChildRadii_Landroid_view_View_ = JNIEnv.GetMethodID(class_ref, "getChildRadii", "(Landroid/view/View;)[F");

				JValue[] args = { new JValue(view) };

				IntPtr result;
				if (GetType() == ThresholdType)
					result = JNIEnv.CallObjectMethod(Handle, id_getChildRadii_Landroid_view_View_, args);
				else
					result = JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID(ThresholdClass, "getChildRadii", "(Landroid/view/View;)[F"), args);

				// Copies the returned Java float[] into a managed float[]; TransferLocalRef lets
				// the conversion release the local JNI reference.
				return (float[])JNIEnv.GetArray(result, JniHandleOwnership.TransferLocalRef, typeof(float));
			}
		}
	}
}

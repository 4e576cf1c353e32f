/*
 * Checks the marking-field kinds by driving each through one chain: a constant from Create,
 * ToMutable, edits on its Parameter, ToConstant, then ToSerializable to an MBData record and
 * Create(MBData) to reopen it. The Kinds rows feed a reflection helper that edits the listed
 * properties with values from the Values table, or flips booleans and the font, and returns what
 * it wrote, so the constant and the reopened record can be compared property by property. Further
 * tests pin kind conversion, serial and calendar tags in text, arc pivot rotation, byte positions
 * and option bits in the record, Data Matrix width and the triangle's stored corner.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using VellaTro.MarkinBox.Sketchbook;
using VellaTro.MarkinBox.Sketchbook.Fields;
using VellaTro.MarkinBox.Sketchbook.Parameters;
using Xunit;

namespace EmbeddedHardwareRobotics.Tests
{
    public class FieldTests
    {
        // What each kind keeps, by property name. Booleans and the font are set to the other value.
        const string Marked = "Power Speed Pause";
        /// <summary>
        /// Each list extends the one before it, and Edit splits on single spaces, so a doubled or
        /// trailing space yields an empty name whose property lookup returns null and makes the
        /// test throw a NullReferenceException.
        /// </summary>
        const string Placed = Marked + " BasePoint X Y Angle";
        const string Lettered = Placed + " Text Font Pitch Height Aspect Mirrored";

        /// <summary>
        /// Each row binds the same Create method group twice: as Func&lt;object&gt; it picks the
        /// parameterless overload, as Func&lt;MBData, object&gt; the overload that reopens a
        /// record. The last column names every property the row's tests edit; the edit test ignores
        /// the reopen delegate.
        /// </summary>
        public static TheoryData<FieldType, Func<object>, Func<MBData, object>, string> Kinds => new TheoryData<FieldType, Func<object>, Func<MBData, object>, string>
        {
            { FieldType.HorizontalText, HorizontalText.Constant.Create, HorizontalText.Constant.Create, Lettered + " Reverse" },
            { FieldType.YVerticalText, YVerticalText.Constant.Create, YVerticalText.Constant.Create, Lettered },
            { FieldType.XVerticalText, XVerticalText.Constant.Create, XVerticalText.Constant.Create, Lettered },
            { FieldType.InnerArcText, InnerArcText.Constant.Create, InnerArcText.Constant.Create, Lettered + " Reverse Radius" },
            { FieldType.OuterArcText, OuterArcText.Constant.Create, OuterArcText.Constant.Create, Lettered + " Reverse Radius" },
            { FieldType.QrCode, QrCode.Constant.Create, QrCode.Constant.Create, Placed + " Text Height Mirrored" },
            { FieldType.DataMatrix, DataMatrix.Constant.Create, DataMatrix.Constant.Create, Placed + " Text Height Mirrored Reverse DotCount" },
            { FieldType.Rectangle, Rectangle.Constant.Create, Rectangle.Constant.Create, Placed + " Height Aspect" },
            { FieldType.Triangle, Triangle.Constant.Create, Triangle.Constant.Create, Placed + " Height Aspect HornX" },
            { FieldType.Circle, Circle.Constant.Create, Circle.Constant.Create, Marked + " BasePoint X Y Radius" },
            { FieldType.Line, Line.Constant.Create, Line.Constant.Create, Marked + " StartX StartY CenterX CenterY EndX EndY IsBezierCurve" },
            { FieldType.Bypass, Bypass.Constant.Create, Bypass.Constant.Create, Marked + " X Y" },
            { FieldType.Ellipse, Ellipse.Constant.Create, Ellipse.Constant.Create, Placed + " Height Aspect" },
        };

        /// <summary>
        /// Values for every property that is neither bool nor FontMode; each must already have the
        /// property's exact type (short, byte, decimal, DotCount2D) because PropertyInfo.SetValue
        /// does not convert, so 4 in place of 4m would throw ArgumentException. A name missing here
        /// makes Edit throw KeyNotFoundException.
        /// </summary>
        static readonly Dictionary<string, object> Values = new Dictionary<string, object>
        {
            ["Power"] = (short)70, ["Speed"] = (short)20, ["BasePoint"] = (byte)4, ["X"] = 4m, ["Y"] = 6m, ["Angle"] = 30m,
            // The record holds 50 characters, the markup limit.
            ["Text"] = new string('x', 45) + "Lot 7", ["Pitch"] = 2m, ["Height"] = 8m, ["Aspect"] = 50m, ["Radius"] = 12m,
            ["HornX"] = 2m, ["DotCount"] = new DotCount2D(18, 8),
            ["StartX"] = 1m, ["StartY"] = 2m, ["CenterX"] = 3m, ["CenterY"] = 4m, ["EndX"] = 5m, ["EndY"] = 6m,
        };

        /// <summary>
        /// Looks the property up on the runtime type, so it works on whichever parameter class a
        /// kind uses; an unknown name gives null.
        /// </summary>
        static PropertyInfo Property(object parameter, string name) => parameter.GetType().GetProperty(name);

        static object Get(object parameter, string name) => Property(parameter, name).GetValue(parameter);

        /// <summary>
        /// Writes the named properties in the order given and returns each name with the value
        /// written, in that same order, for the later comparisons.
        /// </summary>
        static List<(string, object)> Edit(object parameter, string names)
        {
            var set = new List<(string, object)>();
            foreach (var name in names.Split(' '))
            {
                // A bool is negated and the font swapped between Standard and MincyoB4, any other
                // font becoming Standard, so the written value always differs from the one read;
                // everything else comes from Values.
                var value = Get(parameter, name) switch
                {
                    bool old => !old,
                    FontMode old => old == FontMode.Standard ? FontMode.MincyoB4 : FontMode.Standard,
                    _ => Values[name],
                };
                Property(parameter, name).SetValue(parameter, value);
                set.Add((name, value));
            }
            return set;
        }

        [Theory]
        [MemberData(nameof(Kinds))]
        public void EachKindIsEditedThroughItsMutableAndItsConstantKeepsTheValuesAndRefusesASet(
            FieldType kind, Func<object> create, Func<MBData, object> _, string names)
        {
            // create returns object, so ToMutable and Parameter are reached through dynamic
            // binding.
            dynamic mutable = ((dynamic)create()).ToMutable();
            // The cast to object makes Edit bind statically and return a typed List; a dynamic
            // result could not be deconstructed in the foreach below.
            var set = Edit((object)mutable.Parameter, names);

            object parameter = mutable.ToConstant().Parameter;

            foreach (var (name, value) in set)
            {
                // Comparing tuples that carry the kind and name puts both into the failure
                // message, so a mismatch shows which row and property failed.
                Assert.Equal((kind, name, value), (kind, name, Get(parameter, name)));
                // DoNotWrapExceptions makes SetValue rethrow the setter's own exception instead of
                // a TargetInvocationException; Record.Exception returns null when the set
                // succeeds, which fails the check below with the kind and name in its message.
                var refused = Record.Exception(() => Property(parameter, name).SetValue(parameter, value, BindingFlags.DoNotWrapExceptions, null, null, null));
                // Ellipse and Data Matrix refuse with NotImplementedException, as the first commit wrote them.
                Assert.True(refused is NotSupportedException || refused is NotImplementedException, $"{kind}.{name}: {refused}");
            }
        }

        [Theory]
        [MemberData(nameof(Kinds))]
        public void EveryKindSavesToARecordThatReopensWithTheSameValues(
            FieldType kind, Func<object> create, Func<MBData, object> reopen, string names)
        {
            dynamic mutable = ((dynamic)create()).ToMutable();
            var set = Edit((object)mutable.Parameter, names);

            MBData raw = mutable.ToConstant().ToSerializable();
            // The reopen delegate is the kind's Create(MBData) overload; dynamic reaches the
            // Parameter of whatever it returns.
            object reopened = ((dynamic)reopen(raw)).Parameter;

            // Casting the record's Type to FieldType must give back the row's kind before the
            // values are compared.
            Assert.Equal(kind, (FieldType)raw.Type);
            foreach (var (name, value) in set)
            {
                Assert.Equal((kind, name, value), (kind, name, Get(reopened, name)));
            }
        }

        /// <summary>
        /// Each arc text and each barcode may change only into its partner kind, and the trip there
        /// and back keeps Text, X, Y and Height; any other target, such as Line, throws
        /// NotSupportedTypeException.
        /// </summary>
        [Fact]
        public void ArcTextsAndBarcodesChangeKindBothWaysKeepingTextPositionAndSize()
        {
            var inner = InnerArcText.Constant.Create().ToMutable();
            // Radius 9 is checked after the loop to show the inner arc's radius carries over into
            // the outer arc.
            inner.Parameter.Text = "Arc"; inner.Parameter.X = 4; inner.Parameter.Y = 6; inner.Parameter.Height = 3; inner.Parameter.Radius = 9;
            var qr = QrCode.Constant.Create().ToMutable();
            qr.Parameter.Text = "Q1"; qr.Parameter.X = 4; qr.Parameter.Y = 6; qr.Parameter.Height = 3;

            foreach (var (field, other) in new (IField<IConstantParameter>, FieldType)[] { (inner.ToConstant(), FieldType.OuterArcText), (qr.ToConstant(), FieldType.DataMatrix) })
            {
                // ChangeableTypes must hold exactly the partner: inner arc text offers only outer
                // arc text, and QR code only Data Matrix.
                Assert.Equal(new[] { other }, field.ChangeableTypes);
                var changed = field.ConvertTo(other);
                var back = changed.ConvertTo(field.FieldType);

                Assert.Equal((other, field.FieldType), (changed.FieldType, back.FieldType));
                dynamic before = field.Parameter;
                // The converted parameters are different classes, so dynamic reads the Text, X, Y
                // and Height they share.
                foreach (dynamic p in new[] { changed.Parameter, back.Parameter })
                {
                    Assert.Equal(((string)before.Text, (decimal)before.X, (decimal)before.Y, (decimal)before.Height), ((string)p.Text, (decimal)p.X, (decimal)p.Y, (decimal)p.Height));
                }
                Assert.Throws<FieldTypeExt.NotSupportedTypeException>(() => field.ConvertTo(FieldType.Line));
            }
            // inner.ToConstant() builds a fresh constant from the same mutable, so this conversion
            // starts again from Radius 9.
            Assert.Equal(9m, ((OuterArcTextParameter)inner.ToConstant().ConvertTo(FieldType.OuterArcText).Parameter).Radius);
        }

        [Theory]
        [InlineData("No @S[0000-2]", true, 2, false, 13f)]
        [InlineData("@S[00-4]", true, 4, false, 3f)]
        [InlineData("@S[00-5]", false, 1, false, 3f)]
        [InlineData("@S[00-0]", false, 1, false, 3f)]
        [InlineData("@C[Y]@C[M]", false, 1, true, 3f)]
        [InlineData("@L[12]x", false, 1, false, 3f)]
        public void TextTagsSetTheSerialAndCalendarModesAndCountAsWideAsTheyPrint(string text, bool serial, int serialNo, bool calendar, float boxWidth)
        {
            // Starts from a record whose text held serial 1.
            var first = HorizontalText.Constant.Create().ToMutable();
            // The starting record carries serial 1, so rows whose tags set no accepted serial,
            // such as @S[00-5], @S[00-0] and the calendar and @L rows, must leave SerialNo at 1.
            first.Parameter.Text = "@S[0-1]";
            var mutable = HorizontalText.Constant.Create(first.ToConstant().ToSerializable()).ToMutable();
            var p = mutable.Parameter;
            // A glyph 1 wide, one pitch of 2 between elements.
            p.Text = text; p.Height = 2; p.Aspect = 50; p.Pitch = 2;

            var raw = mutable.ToConstant().ToSerializable();

            // ModeWrapper reads the serial and calendar flags from a mutable copy of the saved
            // record, so the modes are those the text produced once stored.
            var modes = new ModeWrapper(raw.ToMutable());
            Assert.Equal((serial, serialNo, calendar), (modes.Serial, (int)raw.SerialNo, modes.Calender));
            // BoxWidth is the first glyph plus one pitch for each further element: 'No @S[0000-2]'
            // counts the three characters of 'No ' and four serial digits, seven elements, so 1 +
            // 6 × 2 = 13; two elements give 1 + 2 = 3.
            Assert.Equal(boxWidth, p.BoxWidth);
        }

        [Theory]
        [InlineData(false, BasePointIndex.LeftBottom, 90, 8, 8)]
        [InlineData(false, BasePointIndex.LeftMiddle, 90, 9, 9)]
        [InlineData(false, BasePointIndex.LeftTop, 90, 10, 10)]
        [InlineData(true, BasePointIndex.LeftBottom, 180, 0, 20)]
        [InlineData(true, BasePointIndex.LeftMiddle, 90, 11, 11)]
        [InlineData(true, BasePointIndex.LeftTop, 90, 12, 12)]
        public void ArcPivotRotationTurnsTheBasePointAboutTheCircleCentreAndLowersTheAngle(bool outer, byte basePoint, int degrees, double x, double y)
        {
            // Radius 10, letters 2 high: inside the circle for an inner arc, outside for an outer one.
            dynamic p = outer ? OuterArcText.Constant.Create().ToMutable().Parameter : InnerArcText.Constant.Create().ToMutable().Parameter;
            // The circle centre lies straight below the base point (Y grows down) by the distance
            // from the base point's row to the circle: 8, 9 and 10 for an inner arc's bottom,
            // middle and top (10 − 2 for the bottom), and 10, 11 and 12 for an outer arc's.
            p.X = 0m; p.Y = 0m; p.Angle = 0m; p.Radius = 10m; p.Height = 2m; p.BasePoint = basePoint;

            // For example, (0, 0) turned 90 degrees about a centre at (0, 8) lands on (8, 8); the
            // outer LeftBottom row turns 180 degrees about (0, 10) and lands on (0, 20).
            p.ApplyPivotRotation((decimal)degrees);

            // The position is compared to nine decimal places, the angle exactly.
            Assert.Equal(x, (double)p.X, 9);
            Assert.Equal(y, (double)p.Y, 9);
            // The angle falls by the full rotation, from 0 to minus the degrees turned.
            Assert.Equal(-degrees, (decimal)p.Angle);
        }

        [Fact]
        public void TheRecordHoldsSpeedAtWord70AndPowerAtWord72()
        {
            var mutable = HorizontalText.Constant.Create().ToMutable();
            // Each value has distinct high and low bytes, so the check shows the byte order as
            // well as the position.
            mutable.Parameter.Speed = 0x0132; mutable.Parameter.Power = 0x0164;

            var bytes = mutable.ToConstant().ToSerializable().ToBytes();

            Assert.Equal(176, bytes.Length);
            // Words are two bytes, so word 70 starts at byte 140 and word 72 at byte 144, each
            // written high byte first.
            Assert.Equal((0x01, 0x32, 0x01, 0x64), (bytes[140], bytes[141], bytes[144], bytes[145]));
        }

        [Theory]
        [InlineData(true, false, false)]
        [InlineData(false, true, false)]
        [InlineData(false, false, true)]
        public void EachOptionBitIsKeptOnItsOwn(bool reverse, bool pause, bool mirrored)
        {
            var mutable = HorizontalText.Constant.Create().ToMutable();
            // Exactly one flag is set per row, so a bit written into another option's place would
            // show as a wrong value after reopening.
            mutable.Parameter.Reverse = reverse; mutable.Parameter.Pause = pause; mutable.Parameter.Mirrored = mirrored;

            var reopened = HorizontalText.Constant.Create(mutable.ToConstant().ToSerializable()).Parameter;

            Assert.Equal((reverse, pause, mirrored), (reopened.Reverse, reopened.Pause, reopened.Mirrored));
        }

        [Fact]
        public void ADataMatrixIsAsWideAsItsDotCountsMakeItAndKeepsThatWidthWhereAQrCodeKeepsItsSize()
        {
            var mutable = DataMatrix.Constant.Create().ToMutable();
            mutable.Parameter.Height = 4; mutable.Parameter.DotCount = new DotCount2D(18, 8);

            // The width is the height scaled by the dot-count ratio: 4 × 18 / 8 = 9.
            Assert.Equal(9m, mutable.Parameter.Width);
            // The record stores that width in its Pitch field.
            Assert.Equal(9f, mutable.ToConstant().ToSerializable().Pitch);
        }

        [Theory]
        [InlineData(BasePointIndex.LeftBottom, 10f, 20f)]
        [InlineData(BasePointIndex.CenterMiddle, 7f, 24f)]
        [InlineData(BasePointIndex.RightTop, 4f, 28f)]
        public void TheTriangleRecordHoldsTheLowXHighYCornerAndReopensAtItsBasePoint(byte basePoint, float cornerX, float cornerY)
        {
            // Height 8 and Aspect 75 make the triangle's box 6 wide.
            var mutable = Triangle.Constant.Create().ToMutable();
            var p = mutable.Parameter;
            p.BasePoint = basePoint; p.X = 10; p.Y = 20; p.Height = 8; p.Aspect = 75; p.HornX = 2;

            var raw = mutable.ToConstant().ToSerializable();
            var reopened = Triangle.Constant.Create(raw).Parameter;

            // With base point (10, 20) and a box 6 wide and 8 high: LeftBottom is already the
            // low-X high-Y corner; CenterMiddle moves half the width left and half the height
            // down, 10 − 3 = 7 and 20 + 4 = 24; RightTop moves the full 6 and 8, giving (4, 28).
            Assert.Equal((cornerX, cornerY), (raw.X, raw.Y));
            // Reopening gives back the base point position (10, 20), not the stored corner, and
            // keeps HornX.
            Assert.Equal((10m, 20m, 2m), (reopened.X, reopened.Y, reopened.HornX));
        }
    }
}

/*
 * Holds a QR code parameter with fixed values: position, base point, mirroring, text, one Height
 * and an angle. Create(MBData) reads the size from the record's Pitch field and reads Pause and
 * Mirrored from its option bits. ForceToSerializable writes them back into a mutable copy of raw,
 * parses Text to set the calendar and serial mode flags and the serial index, and tags the record
 * as a QR code barcode. ToSerializable goes through FileQrCodeParameter before that write, while
 * the public ForceToSerializable writes without it.
 */
using System;
using System.Linq;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// 物理量や描画ロジックを持つQRコードパラメータクラスです。
    /// </summary>
    public class QrCodeParameter : IBaseQrCodeParameter, IConstantParameter
    {
        /// <summary>
        /// Shared default: base point 0 at the origin, text "QRCODE", Height 3.0, not mirrored and
        /// no rotation.
        /// </summary>
        private static readonly QrCodeParameter DefaultObject;

        static QrCodeParameter()
        {
            DefaultObject = new QrCodeParameter(new MBData(), PowerRange.Default, SpeedRange.Default, false, false, false, 0, false, decimal.Zero, decimal.Zero, "QRCODE", 3.0m, decimal.Zero);
        }

        /// <summary>
        /// このクラスの既定値のインスタンスを取得します。
        /// </summary>
        /// <returns>既定値のインスタンス。</returns>
        public static QrCodeParameter Create()
        {
            return DefaultObject;
        }

        /// <summary>
        /// 指定したデータを基に、QR コードパラメータアプリケーション層データインスタンスを構築します。
        /// </summary>
        /// <param name="data">基にされるデータ。</param>
        /// <returns>QR コードパラメータアプリケーション層データインスタンス。</returns>
        public static QrCodeParameter Create(MBData data)
        {
            // Pause and Mirrored come from the option bits of a mutable copy; Jogging and Reverse
            // are fixed to false.
            OptionWrapper options = new OptionWrapper(data.ToMutable());
            short power = data.Power;
            short speed = data.Speed;
            byte basePoint = data.BasePoint;
            decimal x = (decimal)data.X;
            decimal y = (decimal)data.Y;
            string text = data.Text;
            // The QR size is stored in the Pitch field, matching ForceToSerializable, which writes
            // Height there.
            decimal height = (decimal)data.Pitch;
            decimal angle = (decimal)data.Angle;
            // CopyOf returns the ToAppParameter result as is when it is already a QrCodeParameter
            // and otherwise snapshots it.
            return CopyOf(new FileQrCodeParameter(new QrCodeParameter
                (data, power, speed, false, false, options.Pause, basePoint, options.Mirrored, x, y, text, height, angle)).ToAppParameter());
        }

        /// <summary>
        /// アプリケーション層データインスタンスを基に、ファイル層データを作成し、指定します。
        /// </summary>
        /// <returns>ファイル層データ。</returns>
        /// <exception cref="InvalidParameterException">アプリケーション層データインスタンスの値が不正な場合に、送出されます。</exception>
        public override MBData ToSerializable()
        {
            return FileQrCodeParameter.FromAppParameter(this).Unwrap.ForceToSerializable();
        }

        public MBData ForceToSerializable()
        {
            // Starting from a copy of raw keeps every field not written below at its stored value,
            // such as Jogging and Reverse.
            var target = raw.ToMutable();
            OptionWrapper options = new OptionWrapper(target);
            ModeWrapper modes = new ModeWrapper(target);
            // Parsed from the current Text; the result drives the calendar and serial flags set
            // below.
            RootFieldTextNode text = ParseText();
            BarcodeWrapper barcode = new BarcodeWrapper(target);

            target.Type = (byte)Fields.QrCode.Type;
            target.Text = Text;
            target.Power = Power;
            target.Speed = Speed;
            options.Pause = Pause;
            target.BasePoint = BasePoint;
            options.Mirrored = Mirrored;

            target.X = (float)X;
            target.Y = (float)Y;
            target.Pitch = (float)Height;
            target.Angle = (float)Angle;

            //QRコードでは文字列にいかなる時計タグが入っていても
            //時計にはなりませんが、
            //品番連動の有効化される条件は変わりません。
            modes.QrCode = true;
            modes.Calender = text.HasCalendar;
            // Serial mode needs both a serial tag and a valid first serial node, and only that
            // first node's index goes into SerialNo. Because target starts as a copy of raw, the
            // flag is cleared explicitly in the other case so a stored true does not survive.
            if(text.HasSerial && text.SerialNodeList[0].SerialNumberIsValid)
            {
                modes.Serial = true;
                target.SerialNo = (byte)text.SerialNodeList[0].SerialIndexOrNull.Value;
            }
            else
            {
                modes.Serial = false;
            }

            // BarcodeWrapper edits the same target as the other wrappers, so these settings land
            // in the returned record.
            barcode.BarcodeType = BarcodeType.QrCode;
            barcode.SetPrmFlBarcodeMode();

            return new MBData(target);
        }

        private QrCodeParameter(MBData raw, short Power, short Speed, bool Jogging, bool Reverse, bool Pause, byte BasePoint, bool Mirrored, decimal X, decimal Y, string Text, decimal Height, decimal Angle) : base(raw)
        {
            constantPower = Power;
            constantSpeed = Speed;
            constantJogging = Jogging;
            constantReverse = Reverse;
            constantPause = Pause;
            constantBasePoint = BasePoint;
            constantMirrored = Mirrored;
            constantX = X;
            constantY = Y;
            constantText = Text;
            constantHeight = Height;
            constantAngle = Angle;
        }

        /// <summary>
        /// Snapshots each value, including Text and Mirrored; raw is shared by reference.
        /// </summary>
        private QrCodeParameter(IBaseQrCodeParameter copied) : this(copied.raw, copied.Power, copied.Speed, copied.Jogging, copied.Reverse, copied.Pause, copied.BasePoint, copied.Mirrored, copied.X, copied.Y, copied.Text, copied.Height, copied.Angle)
        {
        }

        public static QrCodeParameter CopyOf(IBaseQrCodeParameter copied)
        {
            // The same reference is returned because a QrCodeParameter's values cannot change
            // after construction.
            if(copied is QrCodeParameter queried)
            {
                return queried;
            }
            else
            {
                return new QrCodeParameter(copied);
            }
        }

        private readonly short constantPower;

        public override short Power
        {
            get
            {
                return constantPower;
            }

            // Every setter throws NotSupportedException, so a changed value needs a new instance.
            set => throw new NotSupportedException();
        }

        private readonly short constantSpeed;
        public override short Speed
        {
            get
            {
                return constantSpeed;
            }

            set => throw new NotSupportedException();
        }

        private readonly bool constantJogging;
        public override bool Jogging
        {
            get
            {
                return constantJogging;
            }

            set => throw new NotSupportedException();
        }

        private readonly bool constantReverse;
        public override bool Reverse
        {
            get
            {
                return constantReverse;
            }

            set => throw new NotSupportedException();
        }

        private readonly bool constantPause;
        public override bool Pause
        {
            get
            {
                return constantPause;
            }

            set => throw new NotSupportedException();
        }

        private readonly byte constantBasePoint;
        public override byte BasePoint
        {
            get
            {
                return constantBasePoint;
            }

            set => throw new NotSupportedException();
        }

        private readonly bool constantMirrored;
        public override bool Mirrored
        {
            get
            {
                return constantMirrored;
            }

            set => throw new NotSupportedException();
        }

        private readonly decimal constantX;
        public override decimal X
        {
            get
            {
                return constantX;
            }

            set => throw new NotSupportedException();
        }

        private readonly decimal constantY;
        public override decimal Y
        {
            get
            {
                return constantY;
            }

            set => throw new NotSupportedException();
        }

        private readonly string constantText;
        public override string Text
        {
            get
            {
                return constantText;
            }

            set => throw new NotSupportedException();
        }

        private readonly decimal constantHeight;
        public override decimal Height
        {
            get
            {
                return constantHeight;
            }

            set => throw new NotSupportedException();
        }

        private readonly decimal constantAngle;
        public override decimal Angle
        {
            get
            {
                return constantAngle;
            }

            set => throw new NotSupportedException();
        }
    }
}

/*
 * Two views of a parameter: a read-only one with X, Y and Jogging, and an editable one with
 * settable X and Y plus XStore and YStore.
 */
using VellaTro.MarkinBox.Sketchbook.Properties.Stores;

namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// *Setting.txt の 符号付き16進数変換済みパラメータです。変更できない型です。
    /// </summary>
    public interface IConstantParameter : IParameter
    {
        decimal X { get; }

        decimal Y { get; }

        bool Jogging { get; }

    }

    public interface IMutableParameter : IParameter
    {
        decimal X { get; set; }

        decimal Y { get; set; }

        XStore XStore { get; }

        YStore YStore { get; }

    }
}

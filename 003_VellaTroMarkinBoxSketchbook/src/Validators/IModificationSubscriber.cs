using System;

namespace VellaTro.MarkinBox.Sketchbook.Validators
{
    /// <summary>
    /// <see cref="{ModificationSubscriber}"/> が呼び出すハンドラのデリゲートです。
    /// </summary>
    /// <param name="result">検証結果</param>
    /// <param name="sender">イベント送出者</param>
    public delegate void ModificationListener(ValidationResult result, Object sender);
}

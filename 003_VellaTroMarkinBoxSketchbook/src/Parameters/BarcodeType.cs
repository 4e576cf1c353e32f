namespace VellaTro.MarkinBox.Sketchbook.Parameters
{
    /// <summary>
    /// The code a barcode field marks. A record that holds no barcode reads 0.
    /// </summary>
    public enum BarcodeType
    {
        QrCode = 1,
        DataMatrix = 2,
    }
}

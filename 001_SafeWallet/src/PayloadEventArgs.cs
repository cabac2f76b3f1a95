/*
 * Event arguments carrying a text and an optional byte array; the text-only constructor leaves the
 * data null, and SetData lets a handler replace it.
 */
using System;

public sealed class PayloadEventArgs : EventArgs
{
    private string text;
    private byte[] data;

    public PayloadEventArgs( string text )
    {
        this.text = text;
    }

    public PayloadEventArgs( string text, byte[] data )
    {
        this.text = text;
        this.data = data;
    }

    public string GetText()
    {
        return text;
    }

    public byte[] GetData()
    {
        return data;
    }

    public void SetData( byte[] data )
    {
        this.data = data;
    }
}

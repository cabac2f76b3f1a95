using System;
using System.Drawing;
using System.Drawing.Printing;

/// <summary>
/// Print an item.
/// </summary>
internal sealed class RecordPrintDocument : PrintDocument
{
    private Card m_item;

    /// <summary>
    /// Data fields
    /// </summary>
    private string m_title;
    private Font m_regularFont;
    private Font m_boldFont;

    /// <summary>
    /// Printed area dimensions
    /// </summary>
    private Int32 m_printHeight;
    private Int32 m_printWidth;
    private RectangleF m_printRect;

    /// <summary>
    /// Mode-setting data
    /// </summary>
    private StringFormat m_sf;
    private Int32 m_fieldNumber;
    private Int32 m_charNumber;

    /// <summary>
    /// Initializes a new instance of the RecordPrintDocument class.
    /// </summary>
    public RecordPrintDocument(Card item, string title)
    {
        m_item = item;
        m_title = title;
    }

    /// <summary>
    /// Runs once per print job, resetting the fonts, the page bounds and the read position.
    /// </summary>
    protected override void OnBeginPrint(PrintEventArgs e)
    {
        base.OnBeginPrint(e);

        // Construct fonts
        m_regularFont = new System.Drawing.Font(StringResources.DecodeString(1878198237), 10, FontStyle.Regular);
        m_boldFont = new System.Drawing.Font(StringResources.DecodeString(1878198237), 10, FontStyle.Bold);
        
        // Set up for printing
        m_printHeight = DefaultPageSettings.PaperSize.Height - DefaultPageSettings.Margins.Top - DefaultPageSettings.Margins.Bottom;
        m_printWidth = DefaultPageSettings.PaperSize.Width - DefaultPageSettings.Margins.Left - DefaultPageSettings.Margins.Right;

        float x = (float)DefaultPageSettings.Margins.Left;
        float y = (float)DefaultPageSettings.Margins.Top;

        // PaperSize is given in portrait, so landscape swaps the printable width and height.
        if (DefaultPageSettings.Landscape)
        {
            Int32 i = m_printHeight;
            m_printHeight = m_printWidth;
            m_printWidth = i;
        }

        m_printRect = new RectangleF(x, y, (float)m_printWidth, (float)m_printHeight);

        // Make one sf to keep from making more than one
        m_sf = new System.Drawing.StringFormat(StringFormatFlags.LineLimit);

        // Prepare to read first character
        m_fieldNumber = 0;
        m_charNumber = 0;
    }

    protected override void OnPrintPage(PrintPageEventArgs e)
    {
        base.OnPrintPage(e);

        Single y = m_printRect.Top;

        // This will be used to store the lines of text.
        Int32 linesFilled, charsFitted;

        // Print Item title bold
        string titleBit = m_title + StringResources.DecodeString(1878251815) + m_item.Caption;
        string lineBit;
        // The title prints only while no field has been read; m_fieldNumber becomes non-zero in
        // the field loop.
        while (m_charNumber < titleBit.Length && m_fieldNumber == 0)
        {
            lineBit = titleBit.Substring(m_charNumber);
            while (lineBit.Length > 0 && lineBit[0] == ' ')
            {
                // Read past the leading space, an amateurish wordwrap
                lineBit = lineBit.Substring(1);
                m_charNumber++;
            }
            // Measure how much of titleBit will fit in printRect.Width on one line
            e.Graphics.MeasureString(lineBit, m_boldFont, new SizeF((Single)m_printWidth, (Single)m_regularFont.Height), m_sf, out charsFitted, out linesFilled);
            charsFitted = WordWrap(lineBit, charsFitted);

            e.Graphics.DrawString(lineBit.Substring(0, charsFitted), m_boldFont, Brushes.Black, m_printRect.Left, y);
            m_charNumber += charsFitted;
            y += m_regularFont.Height;
        }

        // Print item fields
        y += m_regularFont.Height * 2;
        // Width of the right column
        Single rtColumn;

        foreach (BaseDataField field in CardFields.Get(m_item))
        {
            // Increment fieldNumber to suppress titleBit printing
            m_fieldNumber++;
            m_charNumber = 0;
            rtColumn = 0;    // Will be set > 0 when lineBit fits in one line

            while (m_charNumber < field.GetName().Length)
            {
                lineBit = field.GetName().Substring(m_charNumber);
                while (lineBit.Length > 0 && lineBit[0] == ' ')
                {
                    lineBit = lineBit.Substring(1);
                    m_charNumber++;
                }
                SizeF lineSize = e.Graphics.MeasureString(lineBit, m_boldFont, new SizeF((Single)m_printWidth, (Single)m_regularFont.Height), m_sf, out charsFitted, out linesFilled);
                charsFitted = WordWrap(lineBit, charsFitted);

                e.Graphics.DrawString(lineBit.Substring(0, charsFitted), m_boldFont, Brushes.Black, m_printRect.Left, y);
                m_charNumber += charsFitted;

                if (charsFitted < lineBit.Length)
                {
                    // Field name wrapped, move to second line
                    y += m_regularFont.Height;
                }
                else
                {
                    // Leave space after field name
                    rtColumn = lineSize.Width + 6;
                }
            }

            m_charNumber = 0;
            string atomEntryValue;
            while (m_charNumber < field.GetText().Length)
            {
                atomEntryValue = field.GetText().Substring(m_charNumber);
                while (atomEntryValue.Length > 0 && atomEntryValue[0] == ' ')
                {
                    atomEntryValue = atomEntryValue.Substring(1);
                    m_charNumber++;
                }

                // The first value line shares the row with the field name, so it gets the width
                // left after rtColumn; later lines get the full width.
                e.Graphics.MeasureString(atomEntryValue, m_regularFont, new SizeF(m_printWidth - rtColumn, (Single)m_regularFont.Height), m_sf, out charsFitted, out linesFilled);
                charsFitted = WordWrap(atomEntryValue, charsFitted);

                e.Graphics.DrawString(atomEntryValue.Substring(0, charsFitted), m_regularFont, Brushes.Black, m_printRect.Left + rtColumn, y);
                rtColumn = 0;   // One line is enough to fit
                if (charsFitted <= atomEntryValue.Length)
                {
                    // Move to field value second line
                    m_charNumber += charsFitted;
                    y += m_regularFont.Height;
                }
            }

            y += 8; // Half-blank line between fields
        }
    }

    /// <summary>
    /// Backs the break up to the last space before nlCol; leading spaces are then skipped by the
    /// caller.
    /// </summary>
    private int WordWrap(string line, int nlCol)
    {
        if (nlCol >= line.Length)
        {
            // OK, it fits on one line
            return nlCol;
        }
        // Doesn't fit, attempt to "word wrap"
        string subLine = line.Substring(0, nlCol);
        // Example: "alpha beta gamma" with nlCol 12 returns 10. A space at index 0 isn't used, and
        // the result is at least 1, so a line with no usable space still advances.
        int space = subLine.LastIndexOf(' ');
        // No space to break at: cut the word where it stops fitting
        return space > 0 ? space : Math.Max(nlCol, 1);
    }
}

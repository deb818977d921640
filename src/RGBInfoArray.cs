/*
 * Holds one frame of VGA pixel data, 800 by 525, loaded from a text dump, and renders it to a
 * bitmap. LoadFromFile parses the file line by line into a preallocated TB grid in row-major
 * order, counting decoded pixels and honouring position markers and hint lines. CreateBitmap reads
 * the grid through the indexer, which adds a 5-pixel border so callers can address an 810 by 535
 * screen whose border cells return null. An optional callback runs every 32 rows during both
 * loading and drawing. Loading reuses the existing TB objects, so references taken earlier see new
 * data after a reload.
 */
using System;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Drawing;

// ----------------------------------------------------------------------------
public class RGBInfoArray
{
    private string _fileName = String.Empty;
    public string FileName { get { return _fileName; } }

    /// <summary>
    /// Per-pixel record of sync and blank flags plus 10-bit colour components, each 0 to 1023 as
    /// decoded by LoadFromFile. NoImage marks a pixel not filled from the file.
    /// </summary>
    public class TB
    {
        public bool NoImage;
        public bool Blank;
        public bool VS;
        public bool HS;
        public Int16 R;
        public Int16 G;
        public Int16 B;

        public TB()
        {
            this.Clear();
        }

        public void Clear()
        {
            this.NoImage = true;
            this.Blank = this.VS = this.HS = false;
            this.B = this.G = this.R = 0;
        }

        /// <summary>
        /// Colours print as three hex digits, so 1023 shows as 3ff.
        /// </summary>
        public override string ToString()
        {
            if (!this.NoImage)
                return String.Format("{0:x3} {1:x3} {2:x3} {3} {4} {5}", this.R, this.G, this.B, this.HS ? "HS" : "  ", this.VS ? "VS" : "  ", this.Blank ? "BL" : "  ");
            else
                return "### Outside of loaded image";
        }
    }

    /// <summary>
    /// Screen of vga image, widthxheight
    /// </summary>
    private const int WIDTH_VGA = 800;
    private const int HEIGHT_VGA = 525;
    private const int BORDER_AROUND = 5;
    public const int WIDTH = WIDTH_VGA + 2*BORDER_AROUND;
    public const int HEIGHT = HEIGHT_VGA + 2* BORDER_AROUND;
    
    /// <summary>
    /// Indexed [column, row] without the border; only the indexer and LoadFromFile use it.
    /// </summary>
    private TB[,] _rgbArray = new TB[WIDTH_VGA, HEIGHT_VGA];

    // Optional callback to keep the user interface responsive
    private DelegateDoEvents _doEvents;
    public RGBInfoArray(DelegateDoEvents doEvents)
    {
        this._doEvents = doEvents;

        // Every cell gets its TB here and is never replaced, so Clear and the loader work on these
        // same objects.
        for (int row = 0; row < HEIGHT_VGA; row++)
        {
            for (int column = 0; column < WIDTH_VGA; column++)
                this._rgbArray[column, row] = new TB();
        }
    }

    /// <summary>
    /// Number of pixel lines decoded by the last load, not counting cleared or skipped cells.
    /// </summary>
    public int Count { get { return this.pixelCount; } }


    // validate index using column and row.
    public static bool IsVGAImageIndex(int column, int row)
    {
        // Accepts columns 5..804 and rows 5..529, the image area inside the border.
        return column >= BORDER_AROUND && column < WIDTH - BORDER_AROUND
            && row >= BORDER_AROUND && row < HEIGHT - BORDER_AROUND;
    }
    // Index relativ to HEIGHT_VGA
    public static int Index2VGAImage(int index)
    {
        return index - BORDER_AROUND;
    }
    /// <summary>
    /// Get rgb info transformed to 'real' 800x525 as used in vga. Return null for a not in range coordinate
    /// </summary>
    public TB this[int column, int row]
    {
        get
        {
            if(IsVGAImageIndex(column, row))
                return this._rgbArray[column - BORDER_AROUND, row - BORDER_AROUND];
            return null;
        }
    }

    private int pixelCount;

    /// <summary>
    /// Quick and dirty function. Converts one base32 hex digit, values above 31 are clamped to 31.
    /// </summary>
    private Int16 base32hex2int(char code)
    {
        // Digits map to 0..9, and uppercase letters map to 10 and up starting at 'A'. Lowercase
        // letters give values above 31 and are clamped to 31.
        Int16 ret;
        if (Char.IsDigit(code))
            ret = (Int16) (code - '0');
        else
            ret = (Int16)(code - 'A' + 10);
        if (ret > 31)
            ret = 31;
        return ret;
    }

    public string Reload()
    {
        return this.LoadFromFile(this._fileName);
    }
    /// <summary>
    /// Returns a status message instead of throwing; any exception becomes its message. Each pixel
    /// line holds seven base32 digits: a flag digit, then red, green and blue, each as low digit
    /// plus 32 times high digit.
    /// </summary>
    public string LoadFromFile(string fileName)
    {
        try
        {
            this.pixelCount = 0;
            int byteCount = 0;

            // Read the whole file, because it is faster
            byte[] buffer = new byte[4000000];
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // Only what this single Read returns is parsed, at most the buffer size.
                byteCount = fs.Read(buffer, 0, buffer.Length);
            }

            // Stored only after the file opened and was read, so Reload keeps the previous name if
            // opening fails.
            this._fileName = fileName;
            bool readError = false;

            // Convert into lines
            using (MemoryStream ms = new MemoryStream(buffer, 0, byteCount))
            {
                TextReader tr = new StreamReader(ms, Encoding.ASCII);
                String line = null;
                bool isAbort = false;
                bool isDone = false;
                // Captures the first two runs of digits in a line as column and row.
                Regex reNewPoint = new Regex(@"\D*(\d+)\D+(\d+)");
                for (int singleRow = 0; singleRow < HEIGHT_VGA; singleRow++)
                {
                    for (int singleColumn = 0; singleColumn < WIDTH_VGA; singleColumn++)
                    {
                        // read new line, hint lines are skipped
                        while (!isAbort && (line = tr.ReadLine()) != null)
                        {
                            // Lines shorter than three characters are skipped without error, which
                            // also makes indexing line[1] and line[2] below valid.
                            if (line.Length >= 3)
                            {
                                // new line or row found
                                if (line[0] == '#' || line.Length < 7)
                                {
                                    // A line starting "##=" jumps to the given column and row.
                                    // Other control lines whose second character is '#' are
                                    // ignored as hints; anything else sets readError and is
                                    // skipped.
                                    if (line[1] == '#' && line[2] == '=')
                                    {
                                        Match match = reNewPoint.Match(line);
                                        if (match.Groups.Count < 3)
                                            readError = true;
                                        else
                                        {
                                            int newcol = int.Parse(match.Groups[1].Value);
                                            int newrow = int.Parse(match.Groups[2].Value);
                                            // A marker equal to the current position changes
                                            // nothing. A target out of range or behind the current
                                            // position only sets readError.
                                            if (newcol != singleColumn || newrow != singleRow)
                                            {
                                                if (newcol >= WIDTH_VGA || newrow >= HEIGHT_VGA)
                                                    readError = true;
                                                else if (newrow > singleRow || (newrow == singleRow && newcol > singleColumn))
                                                {
                                                    // Clear to specified coordinate
                                                    while (newcol > singleColumn || newrow > singleRow)
                                                    {
                                                        // Cells passed over are cleared so they show as
                                                        // NoImage. For example, at column 798 of row 0 a
                                                        // marker for column 2, row 1 clears columns 798 and
                                                        // 799 of row 0 and columns 0 and 1 of row 1, so the
                                                        // next pixel line lands at column 2.
                                                        this._rgbArray[singleColumn, singleRow].Clear();
                                                        singleColumn++;
                                                        if (singleColumn >= WIDTH_VGA)
                                                        {
                                                            singleColumn = 0;
                                                            singleRow++;
                                                            if (singleRow >= HEIGHT_VGA)
                                                            {
                                                                isDone = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                    readError = true;
                                            }
                                        }
                                    }
                                    else if (line[1] != '#')
                                        readError = true;
                                }
                                else
                                    break; // pixel data found, break while-readline loop
                            }
                            if (isDone)
                                break;
                        }
                        if (isDone)
                            break;

                        // Read string data stored in line and create rgb info
                        TB rgbTemp = this._rgbArray[singleColumn, singleRow]; // Set defaults first and fetch the object

                        // After the read loop, line is either pixel data or null at the end of
                        // input.
                        if (line != null)
                        {
                            rgbTemp.NoImage = false;
                            Int16 m = base32hex2int(line[0]);
                            // Bits of the flag digit: 1 is HS, 2 is VS, 4 is Blank.
                            rgbTemp.HS = (m & 1) != 0; // 0b0001B
                            rgbTemp.VS = (m & 2) != 0; // 0b0010B
                            rgbTemp.Blank = (m & 4) != 0; // 0b0100B
                            // The low digit comes first: the characters '4' then '2' give 4 + 32 *
                            // 2 = 68.
                            rgbTemp.R = (Int16)(base32hex2int(line[1]) + 32 * base32hex2int(line[2]));
                            rgbTemp.G = (Int16)(base32hex2int(line[3]) + 32 * base32hex2int(line[4]));
                            rgbTemp.B = (Int16)(base32hex2int(line[5]) + 32 * base32hex2int(line[6]));
                            this.pixelCount++;
                        }
                        else
                        {
                            // Once input ends, isAbort stops further reads and line stays null, so
                            // every remaining cell is cleared in turn.
                            rgbTemp.Clear();
                            isAbort = true; // no more lines to read
                        }
                    }
                    if (isDone)
                        break;

                    // Rows 0, 32, 64 and so on call back so the interface stays responsive.
                    if (this._doEvents != null && singleRow % 32 == 0)
                    {
                        this._doEvents();
                    }
                }

                // Reports either the full count or the percentage of 420,000 pixels, with the
                // current time and an error note when readError was set.
                return string.Format("Loaded {0} pixels from file {1} at {2:HH:mm:ss} {3}",
                    this.pixelCount == HEIGHT_VGA * WIDTH_VGA ? "all =" + WIDTH_VGA + "*" + HEIGHT_VGA + " " :
                        (100.0 * this.pixelCount / (HEIGHT_VGA*WIDTH_VGA)).ToString("###.#") + " % ", this.FileName, DateTime.Now,
                    readError ? " with ERRORS: data corrupted by unknown lines" : ""
                    );
            }
        }
        catch (Exception exp)
        {
            return exp.Message;
        }
    }

    public delegate void DelegateDoEvents();

    /// <summary>
    /// Draws the vga screen bitmap. If isScreenBitmap==true draws bitmap of full size (VGA screen,
    /// else draws bitmap of vga image only, 800x525
    /// </summary>
    public Bitmap CreateBitmap(bool isScreenBitmap, System.Drawing.Graphics g, bool isBlank, bool isVS, bool isHS)
    {
        // With isScreenBitmap the bitmap is 810 by 535 including the border; otherwise it is 800
        // by 525.
        Bitmap output = isScreenBitmap ? new Bitmap(WIDTH, HEIGHT, g) : new Bitmap(WIDTH_VGA, HEIGHT_VGA, g);
        for (int j = 0; j < output.Height; j++)
        {
            for (int i = 0; i < output.Width; i++)
            {
                // Get pixel color

                TB pix = isScreenBitmap ? this[i, j] : this[i + BORDER_AROUND, j + BORDER_AROUND];
                // Screen coordinates go through the indexer directly, so border cells are null and
                // come out black. Image coordinates are shifted by the border, so each one maps
                // inside.
                System.Drawing.Color c;
                if (pix == null)
                    c = System.Drawing.Color.Black;
                else
                {
                    // Dividing by 4 maps the 10-bit range 0..1023 to 0..255, so 68 becomes 17.
                    c = System.Drawing.Color.FromArgb(pix.R / 4, pix.G / 4, pix.B / 4);
                    // The overlays apply in order, so when several flags are enabled VS wins over
                    // HS, and HS wins over Blank.
                    if (pix.Blank && isBlank) c = System.Drawing.Color.DarkGray;
                    if (pix.HS && isHS) c = System.Drawing.Color.DarkKhaki;
                    if (pix.VS && isVS) c = System.Drawing.Color.DarkOrange;
                }

                output.SetPixel(i, j, c);
            }

            if (this._doEvents != null && j % 32 == 0)
            {
                this._doEvents();
            }

        }
        return output;
    }
}

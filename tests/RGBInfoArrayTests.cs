/*
 * Writes small text dumps to the temp folder, loads them into an RGBInfoArray built with a null
 * argument, then reads pixels back by [x, y] and renders bitmaps. The dumps use '##' lines, '##= a
 * b' jumps and seven-character records. The tests check the load message, the record count, which
 * positions stay null or marked NoImage, reloading from the same path, and the reports for bad
 * jumps and a missing file.
 */
using System.Drawing;
using System.IO;
using Xunit;

namespace MasterSlave.Tests {
    public class RGBInfoArrayTests {
        /// <summary>
        /// Overwrites any earlier file of that name in the temp folder and returns its path;
        /// reusing a name is how the reload test rewrites a dump it has already loaded.
        /// </summary>
        static string Dump(string name, params string[] lines) {
            string path = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllLines(path, lines);
            return path;
        }


        [Fact]
        public void LoadsADumpAndRendersTheScreenAndTheFrame() {
            // The first record lands at (5, 5) and the next two follow on row 5. The 'hello' line
            // is no record and brings the ERRORS note, and the fourth record lands at (8, 5). As
            // the asserts show, '##= 5 1' puts the last record at (5 + 5, 5 + 1) = (10, 6),
            // leaving the pixels skipped over as NoImage.
            string path = Dump("vga-frame.txt",
                "## frame dump", "1000000", "2000000", "4000000", "hello", "0VV0000", "##= 5 1", "000VV00");
            RGBInfoArray vga = new RGBInfoArray(null);
            string message = vga.LoadFromFile(path);
            Assert.StartsWith("Loaded", message);
            Assert.Contains("ERRORS", message);
            Assert.Equal(5, vga.Count);
            Assert.Null(vga[4, 5]);
            Assert.Null(vga[805, 5]);
            Assert.True(vga[5, 5].HS && !vga[5, 5].VS && !vga[5, 5].Blank);
            Assert.Equal(1023, vga[8, 5].R);
            Assert.True(vga[9, 5].NoImage);
            Assert.True(vga[9, 6].NoImage);
            Assert.Equal(1023, vga[10, 6].G);
            Assert.True(vga[11, 6].NoImage);
            using(Bitmap one = new Bitmap(1, 1))
            using(Graphics g = Graphics.FromImage(one))
            using(Bitmap frame = vga.CreateBitmap(false, g, true, true, true))
            using(Bitmap plain = vga.CreateBitmap(false, g, false, false, false))
            using(Bitmap screen = vga.CreateBitmap(true, g, true, true, true)) {
                // In the frame bitmap the record at (5, 5) is drawn at (0, 0), so (3, 0) shows
                // record (8, 5) in red and (5, 1) shows record (10, 6) in green. The first three
                // records show as DarkKhaki, DarkOrange and DarkGray with the three flags on, and
                // as black with them off.
                Assert.Equal(new Size(800, 525), frame.Size);
                Assert.Equal(Color.DarkKhaki.ToArgb(), frame.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.DarkOrange.ToArgb(), frame.GetPixel(1, 0).ToArgb());
                Assert.Equal(Color.DarkGray.ToArgb(), frame.GetPixel(2, 0).ToArgb());
                Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), frame.GetPixel(3, 0).ToArgb());
                Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), frame.GetPixel(5, 1).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), plain.GetPixel(0, 0).ToArgb());
                // With its first argument true the bitmap takes the full WIDTH by HEIGHT size and
                // keeps records at their own coordinates, so (0, 0) is black and (5, 5) is
                // DarkKhaki.
                Assert.Equal(new Size(RGBInfoArray.WIDTH, RGBInfoArray.HEIGHT), screen.Size);
                Assert.Equal(Color.Black.ToArgb(), screen.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.DarkKhaki.ToArgb(), screen.GetPixel(5, 5).ToArgb());
            }
        }

        [Fact]
        public void ReloadReadsTheRewrittenDumpIntoEverySkippedPixel() {
            string path = Dump("vga-reload.txt", "##= 3 0", "0100000");
            RGBInfoArray vga = new RGBInfoArray(null);
            vga.LoadFromFile(path);
            Assert.True(vga[5, 5].NoImage && vga[7, 5].NoImage);
            Assert.Equal(1, vga[8, 5].R);
            // Rewrites the same file with three records and no jump. Reload reads that path again,
            // fills x = 5..7 on row 5 and leaves (8, 5) without image.
            Dump("vga-reload.txt", "0100000", "0200000", "0300000");
            Assert.StartsWith("Loaded", vga.Reload());
            Assert.Equal(3, vga.Count);
            Assert.Equal(new[] { 1, 2, 3 }, new int[] { vga[5, 5].R, vga[6, 5].R, vga[7, 5].R });
            Assert.True(vga[8, 5].NoImage);
        }

        // A jump back and a jump without two numbers are errors; the pixels after them still load in order.
        [Fact]
        public void BadJumpsAreReportedAndLoadingGoesOn() {
            string path = Dump("vga-jumps.txt", "##= 0 1", "0100000", "##= 5 0", "0200000", "##= x", "0300000");
            RGBInfoArray vga = new RGBInfoArray(null);
            string message = vga.LoadFromFile(path);
            Assert.StartsWith("Loaded", message);
            Assert.Contains("ERRORS", message);
            // Both bad jumps leave the position where it was, so after the valid jump to row 6 the
            // three records sit side by side at x = 5..7.
            Assert.Equal(new[] { 1, 2, 3 }, new int[] { vga[5, 6].R, vga[6, 6].R, vga[7, 6].R });
        }

        [Fact]
        public void AMissingFileReturnsTheExceptionsMessage() {
            // No file of this name is expected in the temp folder; the message then names the file
            // instead of starting with Loaded.
            string missing = Path.Combine(Path.GetTempPath(), "no-such-vga-dump.txt");
            string message = new RGBInfoArray(null).LoadFromFile(missing);
            Assert.DoesNotContain("Loaded", message);
            Assert.Contains("no-such-vga-dump.txt", message);
        }
    }
}

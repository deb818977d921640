using System.Drawing;
using System.Linq;

namespace MasterSlave
{
    /// <summary>
    /// Layout constants in pixels for a picture of XLENGTH by YLENGTH. Wire rows are counted up
    /// from the bottom in zone steps.
    /// </summary>
    static class Geometry
    {
        public const int TEXT_LENGTH = 150;
        public const int YLENGTH = 640; // size of the picture
        public const int XLENGTH = 800;
        public const int ZONE_COUNT = 16; // division of the picture for tabbing
        public const int STEP_LENGHT = 2;
        public const int SHIFT_LENGHT = 400;
        public const int SHIFT_MIDDLE = 237; // for Master Slave circuit
        public const int CLOCK_PERIOD = 1024; // simulator overhead at 256 and more from real
        public const int DATA_DELAY = 4; // dim simultaneously with the clock
        public const int TRIANGLE_EDGE = 5;
        /// <summary>
        /// 640 / 16 = 40, so each zone is 40 pixels high.
        /// </summary>
        public const int ZONE_HEIGHT = YLENGTH/ZONE_COUNT;
        public const int LATCH_GRID_HEIGHT = 5; // From the top of picture
        public const int SIGNAL_HEIGHT = 20; // tical low of ND and I gates
        public const int Y_CLOCK = YLENGTH - ZONE_HEIGHT; // 600 the clock wire 
        public const int Y_CLOCKN = Y_CLOCK - ZONE_HEIGHT; // 560 the notclock wire
        public const int Y_LATCH = Y_CLOCK - 120; // 480
        public const int Y_DATA = Y_CLOCK -165; // 435
        public const int Y_QMASTER = Y_CLOCK - 205; //395
        public const int Y_QSLAVE = Y_CLOCK - 245; // 355
        /// <summary>
        /// Y_PICTURE can be declared below this line because const values resolve regardless of
        /// declaration order.
        /// </summary>
        public const int Y_WHITE = Y_PICTURE + 10; // 330
        public const int Y_PICTURE = YLENGTH/2; // 320

        public static int DATA_HAZARDS = 0;

        public static Rectangle intervalEcg = new Rectangle (0, 0, XLENGTH, YLENGTH);

   }
}

/*
 * Lists rotation choices in quarter-turn steps from 0 to 270 degrees.
 */
using Newtonsoft.Json;

namespace garnotro.Data.Batch
{

    public enum ImageRotateOption
    {
        Rotate0, Rotate90, Rotate180, Rotate270
    }

}

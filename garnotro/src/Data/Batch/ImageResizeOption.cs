/*
 * Lists the image resize modes; None is explicitly zero, so an unset value means no resize.
 */
namespace garnotro.Data.Batch
{
    public enum ImageResizeOption
    {
        None = 0,
        Percentage,
        LongestSide,
        ShortestSide,
        AbsoluteSize,
        FixedWH,
        MaxWH
    }

}

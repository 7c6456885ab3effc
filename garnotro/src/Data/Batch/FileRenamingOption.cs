/*
 * Offers two renaming modes, Counter and AddReplace.
 */
namespace garnotro.Data.Batch
{
    public enum FileRenamingOption
    {
        Counter,
        AddReplace
    }

}

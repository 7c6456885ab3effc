namespace garnotro.Update
{
    /// <summary>
    /// The result of an update check.
    /// </summary>
    public class UpdateData
    {
    }
}

/*
 * Receives the UpdateData produced when an update check completes.
 */
namespace garnotro.Update
{
    public interface IUpdateHelperCallbacks
    {
        void UpdateCheckComplete(UpdateData updateData);
    }
}

/*
 * Initialize sets the runtime's multicore JIT profile root to the profile folder FileUtils
 * prepares.
 */
using System.Runtime;

namespace garnotro.Util
{
    class MulticoreJitUtils
    {
        public static void Initialize()
        {
            System.Runtime.ProfileOptimization.SetProfileRoot(FileUtils.GetMulticoreJitProfileDirectory());
        }
        public static void StartProfile(string profileName)
        {

        }
    }
}

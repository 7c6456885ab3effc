/*
 * Lists license states; Trial is zero and therefore the default value.
 */
using Newtonsoft.Json;
using garnotro.Helper;
using DevExpress.Utils;

namespace garnotro
{
    public enum LicenseState
    {
        Trial,
        Expired,
        Registered
    }

}

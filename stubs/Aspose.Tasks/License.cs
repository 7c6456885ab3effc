// Stand-in for Aspose.Tasks (License): the licence file name is accepted without any check.
namespace Aspose.Tasks
{
    public class License
    {
        public void SetLicense(string fileName)
        {
        }
    }
}

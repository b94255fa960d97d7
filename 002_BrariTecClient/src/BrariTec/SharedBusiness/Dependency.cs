/*
 * Plain data carrying a dependency's name and package version string.
 */
namespace BrariTec.SharedBusiness
{
    public class Dependency
    {
        public string name { get; set; }
        public string package_version { get; set; }
    }
}

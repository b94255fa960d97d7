/*
 * Tip for one extra package that failed to download. The constructor builds the title and
 * description from the package's name and deployment directory. Compute always reports that the
 * tip should show, and Action1 opens the package's download URL externally.
 */
using BrariTec.Api;

namespace BrariTec.Client
{
    public class TipExtraPackageDownloadFailed : Tip
    {
        private ExtraPackage _package;

        public TipExtraPackageDownloadFailed(ExtraPackage package)
        {
            _package = package;

            Title = package.Name + " installation";
            Description = "BrariTec could not download " + package.Name + " properly." +
                          "\r\nYou can download it manually and install it in " + package.DeploymentDir + " directory.";
            Action1Text = "Download manually";
        }

        public override void Action1()
        {
            Navigation.NavigateToExternalUrl(_package.DownloadUrl);
        }

        public override void Action2()
        {
        }

        public override bool Compute()
        {
            return true;
        }
    }
}

// Stand-in for the Soomla profile SDK (Soomla.Profile): opening the store's rating page is counted.
namespace Soomla.Profile
{
    public static class SoomlaProfile
    {
        public static int ratingPagesOpened;

        public static void OpenAppRatingPage()
        {
            ratingPagesOpened++;
        }
    }
}

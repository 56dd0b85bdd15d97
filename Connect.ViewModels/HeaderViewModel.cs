/*
 * A plain data holder for a view's title and description, which default to empty strings and can
 * be set directly or through the two-argument constructor.
 */
namespace Connect.ViewModels
{
    public class HeaderViewModel
    {
        #region Properties

        public string ViewTitle { get; set; } = string.Empty;

        public string ViewDescription { get; set; } = string.Empty;

        #endregion // Properties

        #region Constructor

        public HeaderViewModel()
        {
        }

        public HeaderViewModel(string viewTitle, string viewDescription)
        {
            ViewTitle = viewTitle;
            ViewDescription = viewDescription;
        }

        #endregion // Constructor
    }
}

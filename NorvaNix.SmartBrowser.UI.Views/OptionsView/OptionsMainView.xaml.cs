/*
 * User control loaded from XAML whose constructor swallows any load failure.
 */
namespace NorvaNix.SmartBrowser.UI.Views.OptionsView
{
    using NorvaNix.SmartBrowser.UI.ViewModels.OptionsViewModel;

    using System;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for OptionsMainView.xaml
    /// </summary>
    public partial class OptionsMainView : UserControl
    {
        #region >>>>>>>>>>>>>>>>>>>>>> Constructors >>>>>>>>>>>>>>>>>>>>>>>>>>>>

        #region Ctor.
        public OptionsMainView()
        {
            // Exceptions from building the tree are caught and discarded, so construction always
            // completes, possibly with a partial tree.
            try
            {
                this.InitializeComponent();
            }
            catch (Exception e)
            { }

        }
        #endregion

        #endregion >>>>>>>>>>>>>>>>>>>>>> Constructors >>>>>>>>>>>>>>>>>>>>>>>>>

    }
}

/*
 * Hosts the animals list in a UserControl whose DataContext is the injected AnimalViewModel. On
 * Loaded it runs the view model's LoadedCommand. Its IsActive flag is passed on to the DataContext
 * when that object is IActiveAware, and SortIndex serves ISortable.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using AnimalsModule.ViewModels;
using Microsoft.Practices.Prism;
using VELRATOR.GraphicsModuleProject.Interfaces;

namespace AnimalsModule.View
{
    /// <summary>
    /// Interaction logic for AnimalItemsView.xaml
    /// </summary>
    public partial class AnimalItemsView : UserControl, IActiveAware, ISortable
    {

        #region Fields
        AnimalViewModel viewModel = null;
        // Needed by IActiveAware
        private bool _IsActive;
        #endregion Fields





        #region CTOR
        public AnimalItemsView(AnimalViewModel viewModel)
        {
            // Zero is only the starting value; the property is publicly settable.
            SortIndex = 0;

            InitializeComponent();

            // WPF can raise Loaded more than once, for example when the control is re-added to the
            // tree, so the command can run again.
            this.Loaded += new RoutedEventHandler(AnimalItemsView_Loaded);

            // Need the viewmodel later 
            this.viewModel = viewModel;

            // Set DataContext.
            this.DataContext = this.viewModel;

            // This must follow the DataContext assignment so that the setter passes true to the
            // view model. Because _IsActive starts false, the change is real and the setter does
            // not return early.
            IsActive = true;

        }
        #endregion CTOR

        #region Public Methods
        public void RefreshItemsSources()
        {
        }
        #endregion Public Methods

        #region Handlers
        void AnimalItemsView_Loaded(object sender, RoutedEventArgs e)
        {
          viewModel.LoadedCommand.Execute();
        }
        #endregion Handlers

        #region IActiveAware
        public bool IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                // Returning on an unchanged value avoids a repeated push to the view model and a
                // repeated IsActiveChanged.
                if (_IsActive == value)
                    return;

                _IsActive = value;
                if (DataContext is IActiveAware iActive)
                    iActive.IsActive = value;

                // The empty delegate assigned to the event lets this call run without a null
                // check.
                IsActiveChanged(this, EventArgs.Empty);
            }
        }

        public event EventHandler IsActiveChanged = delegate { };
        #endregion IActiveAware

        #region ISortable
        public int SortIndex { get; set; }
        #endregion ISortable
    }
}

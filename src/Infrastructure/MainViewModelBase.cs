/*
 * Base for the main view models. It keeps the shared services and captures the three model views
 * once in the constructor. LoadedCommand is wired to the abstract OnWindowLoadedAction, so each
 * subclass supplies its own load work, and IsBusy notifies bindings through PropertyChanged.
 */
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using PrismInfrastructure.Services;
using PrismInfrastructure.SharedServicesModuleProject.Tools;
using System.ComponentModel;

namespace ModelDataAccess
{
    /// <summary>
    /// The base of the main view models: it holds the shared services and the views of the three
    /// models, and LoadedCommand runs OnWindowLoadedAction.
    /// </summary>
    public abstract class MainViewModelBase : INotifyPropertyChanged
    {
        #region Fields
        protected IEventAggregator eventAggregator;
        protected IDictionariesService dictionariesService;
        protected ISharedScaffoldingService sharedScaffoldingService;
        protected IRefreshService refreshService;
        protected ICollectionView animalView;
        protected ICollectionView sampleView;
        protected ICollectionView testView;
        private bool isBusy;
        #endregion Fields

        #region CTOR
        protected MainViewModelBase(IEventAggregator eventAggregator, IDictionariesService dictionariesService,
            ISharedScaffoldingService sharedScaffoldingService, IRefreshService refreshService,
            IAnimalModelService animalModel, ISampleModelService sampleModel, ITestModelService testModel,
            ISelectionService selectionService)
        {
            this.eventAggregator = eventAggregator;
            this.dictionariesService = dictionariesService;
            this.sharedScaffoldingService = sharedScaffoldingService;
            this.refreshService = refreshService;
            // The views are read once here, so if a model service later returned a different View
            // object, these fields would not follow it.
            this.animalView = animalModel.View;
            this.sampleView = sampleModel.View;
            this.testView = testModel.View;
            AnimalModel = animalModel;
            SelectionService = selectionService;
            // Creating the delegate does not run the override; it runs only when
            // LoadedCommand.Execute is called, after construction has finished.
            LoadedCommand = new DelegateCommand(OnWindowLoadedAction);
        }
        #endregion CTOR

        #region Properties
        public IAnimalModelService AnimalModel { get; }

        public ISelectionService SelectionService { get; }

        public DelegateCommand LoadedCommand { get; }

        /// <summary>
        /// The setter raises PropertyChanged on every assignment, even when the value is unchanged.
        /// </summary>
        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                isBusy = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsBusy)));
            }
        }
        #endregion Properties

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Subclasses put the work for the loaded window here; LoadedCommand is its only caller in
        /// this class.
        /// </summary>
        protected abstract void OnWindowLoadedAction();
    }
}

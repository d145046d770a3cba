/*
 * View model for the animals view. OnWindowLoadedAction, which also runs on every
 * RefreshAnimalDataGrid event, first makes sure the shared dictionaries are loaded and then has
 * the refresh service refresh the animal, sample and test views. A per-instance counter keeps
 * IsBusy true while any of these runs overlap. The constructor passes eight of the injected
 * services to the base class and uses the event aggregator to subscribe to the refresh event.
 * Changes to IsActive publish show or hide status bar events.
 */
using PrismInfrastructure.Services;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.PubSubEvents;
using Unity;
using PrismInfrastructure.HeadersService;
using PrismInfrastructure.ModelServicesModule.DialogService;
using ModelServicesModuleProject;
using VELRATOR.IOModuleProject;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using DatabaseModelCF.AnimalModel;
using PrismInfrastructure.SharedServicesModuleProject.Tools;
using PrismInfrastructure.ViewModels;

using PrismInfrastructure.Events;

using Microsoft.Practices.Prism;

namespace AnimalsModule.ViewModels
{
    public class AnimalViewModel : ModelDataAccess.MainViewModelBase, IAnimalViewModel, IActiveAware
    {



        #region Fields
        private string title;

        // Needed by IActiveAware
        private bool _IsActive;

        /// <summary>
        /// Counts the OnWindowLoadedAction runs of this instance still in progress; unlike the
        /// dictionary flag it is not static.
        /// </summary>
        private int busyCalls;

        #endregion Fields


        #region Properties
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        #endregion Properties


        #region CTOR
        /// <summary>
        /// The parameters follow the InjectionConstructor registered in AnimalsModule.Initialize.
        /// </summary>
        public AnimalViewModel(IUnityContainer container, IEventAggregator eventAggregator, ILoggerFacade logger,
            IDictionariesService dictionariesService, IAnimalGenericSelectionService selectionService,
            IAnimalMultiSelectionService multiSelectionService, IAnimalModelService animalModel,
            ISampleModelService sampleModel, ITestModelService testModel,
            IAnimalFilterService animalFilter, ISampleFilterService sampleFilter, ITestFilterService testFilter,
            IErrorHandlerService errors,
            ISharedScaffoldingService sharedScaffoldingService, ISharedReportingService sharedReportingService,
            IPathService pathService,
            IHeaderService headerService, IRefreshService refreshService,
            INewDialogsService newDialogs, IEditDialogsService editDialogs, ILabDeleteDialogsService labDeleteDialogs)
            : base(eventAggregator, dictionariesService, sharedScaffoldingService, refreshService,
                  animalModel, sampleModel, testModel, selectionService)
        {
            // Each publish of RefreshAnimalDataGrid reruns the whole load and refresh path below;
            // by default Prism calls the handler on the publishing thread.
            eventAggregator.GetEvent<RefreshAnimalDataGrid>().Subscribe(OnRefreshAnimalDataGrid);
        }
        #endregion CTOR


        /// <summary>
        /// The flag is static, so dictionaries load once for all instances. It is set only after
        /// the load completes. A call that comes while the load runs awaits that same load.
        /// </summary>
        private static bool dictionariesLoaded = false;
        /// <summary>
        /// The task from the first load, shared by all instances so that concurrent callers await
        /// one load.
        /// </summary>
        private static Task dictionariesLoading;
        /// <summary>
        /// This is async void, so callers cannot await it. IsBusy stays true until the last of the
        /// overlapping loads and refreshes ends.
        /// </summary>
        protected override async void OnWindowLoadedAction()
        {
            busyCalls++;
            IsBusy = true;

            if (!dictionariesLoaded)
            {
                // A load that is still running or has completed is reused. One that faulted or was
                // cancelled is replaced by a new one, built with
                // sharedScaffoldingService.UIThread3 around LoadDictionaries.
                if (dictionariesLoading == null || dictionariesLoading.IsFaulted || dictionariesLoading.IsCanceled)
                    dictionariesLoading = sharedScaffoldingService.UIThread3(async () => { await dictionariesService.LoadDictionaries(); });
                await dictionariesLoading;

                dictionariesLoaded = true;
            }

            // The refresh runs on every call, whether the dictionaries were just loaded or were
            // loaded earlier.
            await refreshService.RefreshView(animalView, sampleView, testView);

            // Example: two overlapping calls raise the counter to 2; the first to finish drops it
            // to 1 and IsBusy stays true, and the second drops it to 0 and sets it false.
            IsBusy = --busyCalls > 0;
        }

        private void OnRefreshAnimalDataGrid(object obj)
        {
            // OnWindowLoadedAction is async void, so this returns as soon as the first await is
            // reached, before the refresh finishes.
            OnWindowLoadedAction();
        }

        /// <summary>
        /// Returns the selected animal only when it has a non-null Sample with at least one entry.
        /// Otherwise it returns the first animal in AnimalModel.Collection, or null if that
        /// collection is empty.
        /// </summary>
        private Animal SetFocus()
        {
            Animal selected = SelectionService.SelectedAnimal;

            if (selected != null)
            {
                if (selected.Sample != null)
                {
                    if (selected.Sample.Count > 0)
                    {
                        return selected;
                    }

                    return AnimalModel.Collection.FirstOrDefault();
                }
                return AnimalModel.Collection.FirstOrDefault();
            }
            return AnimalModel.Collection.FirstOrDefault();

        }

        private void MainWindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        #region IActiveAware
        public bool IsActive
        {
            get
            {
                return _IsActive;
            }
            set
            {
                if (_IsActive == value)
                    return;

                _IsActive = value;

                // Activation publishes ShowStatusBar with payload 1, and deactivation publishes
                // HideStatusBar with null. The early return above keeps a repeated value from
                // publishing twice.
                if (_IsActive)
                {
                    eventAggregator.GetEvent<ShowStatusBar>().Publish(1);
                }
                else
                {
                    eventAggregator.GetEvent<HideStatusBar>().Publish(null);
                }

                IsActiveChanged(this, EventArgs.Empty);
            }
        }
        public event EventHandler IsActiveChanged = delegate { };
        #endregion

        #region Explicit Interface Implementations
        /// <summary>
        /// These explicit members expose the base class's AnimalModel and SelectionService through
        /// IAnimalViewModel.
        /// </summary>
        IAnimalModelService IAnimalViewModel.AnimalModel => AnimalModel;

        ISelectionService IAnimalViewModel.SelectionService => SelectionService;
        #endregion Explicit Interface Implementations
    }
}

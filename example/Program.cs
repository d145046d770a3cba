/*
 * Builds a minimal WPF host for the animals module and runs it. It creates the application, a
 * Unity container, a region manager and one ShellServices object, registers that object under each
 * service interface the module resolves (five of them under names), then resolves and initializes
 * the module. It looks up the view type the module recorded for the body region, resolves it and
 * shows it in a window. Registrations must come before the module is resolved, and Initialize must
 * run before the region lookup. ShellServices answers each call plainly: it logs to the console,
 * shows errors in a message box, refreshes three views and runs work on the dispatcher.
 */
using DatabaseModelCF.AnimalModel;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using PrismInfrastructure;
using PrismInfrastructure.HeadersService;
using PrismInfrastructure.ModelServicesModule.DialogService;
using PrismInfrastructure.Services;
using PrismInfrastructure.SharedServicesModuleProject.Tools;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using Unity;

namespace AnimalsExample
{
    /// <summary>
    /// Plays the shell's part: registers what the module resolves, initializes the module and shows
    /// the view it registered for the body region.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            // Constructing the Application sets Application.Current, which UIThread3 reads to
            // reach the dispatcher.
            Application application = new Application();
            IUnityContainer container = new UnityContainer();
            RegionManager regionManager = new RegionManager();
            // One instance backs every interface, so state such as Collection and SelectedAnimal
            // is shared by whatever resolves IAnimalModelService or the selection services.
            ShellServices services = new ShellServices();

            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            container.RegisterInstance<IRegionManager>(regionManager);
            container.RegisterInstance<ILoggerFacade>(services);
            container.RegisterInstance<IErrorHandlerService>(services);
            container.RegisterInstance<IDictionariesService>(services);
            container.RegisterInstance<IAnimalGenericSelectionService>(services);
            container.RegisterInstance<IAnimalMultiSelectionService>(services);
            container.RegisterInstance<IAnimalModelService>(services);
            container.RegisterInstance<ISampleModelService>(services);
            container.RegisterInstance<ITestModelService>(services);
            container.RegisterInstance<IAnimalFilterService>(services);
            container.RegisterInstance<ISampleFilterService>(services);
            container.RegisterInstance<ITestFilterService>(services);
            container.RegisterInstance<ISharedScaffoldingService>(services);
            container.RegisterInstance<ISharedReportingService>(services);
            container.RegisterInstance<IPathService>(services);
            // These five are named registrations, so only a resolve that asks for the same name
            // gets this instance.
            container.RegisterInstance<IHeaderService>("HeadersService", services);
            container.RegisterInstance<IRefreshService>("RefreshAnimal", services);
            container.RegisterInstance<INewDialogsService>("AnimalViewNewDialogs", services);
            container.RegisterInstance<IEditDialogsService>("AnimalViewEditDialogs", services);
            container.RegisterInstance<ILabDeleteDialogsService>("AnimalViewLabDeleteDialogsService", services);

            // Initialize fills regionManager.ViewTypes, which the next line reads.
            container.Resolve<AnimalsModule.AnimalsModule>().Initialize();

            // The Dictionary indexer throws KeyNotFoundException if the module registered no view
            // for BodyRegion. Resolving the type through the container fills the view's
            // constructor from the registrations above.
            object view = container.Resolve(regionManager.ViewTypes[RegionNames.BodyRegion]);
            // Run shows the window and keeps the dispatcher loop going until the application shuts
            // down.
            application.Run(new Window { Title = "Animals", Content = view });
        }
    }

    /// <summary>
    /// The shell's services, one instance registered for each interface the module asks for.
    /// </summary>
    public class ShellServices : ILoggerFacade, IErrorHandlerService, IDictionariesService,
        IAnimalGenericSelectionService, IAnimalMultiSelectionService, IAnimalModelService, ISampleModelService,
        ITestModelService, IAnimalFilterService, ISampleFilterService, ITestFilterService,
        ISharedScaffoldingService, ISharedReportingService, IPathService, IHeaderService, IRefreshService,
        INewDialogsService, IEditDialogsService, ILabDeleteDialogsService
    {
        #region Fields
        /// <summary>
        /// These two collections are reached only through the explicit View properties below, and
        /// nothing in this class adds to them.
        /// </summary>
        private readonly ObservableCollection<Sample> samples = new ObservableCollection<Sample>();
        private readonly ObservableCollection<object> tests = new ObservableCollection<object>();
        #endregion Fields

        #region Models
        public ObservableCollection<Animal> Collection { get; } = new ObservableCollection<Animal>();

        /// <summary>
        /// GetDefaultView returns the same view object for the same collection on each call, so
        /// every reader of View shares one sort, filter and refresh state.
        /// </summary>
        public ICollectionView View => CollectionViewSource.GetDefaultView(Collection);

        /// <summary>
        /// Explicit implementations are needed because ISampleModelService and ITestModelService
        /// each declare a View with the same name as the public one serving IAnimalModelService.
        /// </summary>
        ICollectionView ISampleModelService.View => CollectionViewSource.GetDefaultView(samples);

        ICollectionView ITestModelService.View => CollectionViewSource.GetDefaultView(tests);

        /// <summary>
        /// Satisfies ISelectionService through IAnimalGenericSelectionService and starts as null.
        /// </summary>
        public Animal SelectedAnimal { get; set; }
        #endregion Models

        #region Services
        public void Log(string message, Category category, Priority priority)
        {
            // Prints only category and message; priority is ignored.
            Console.WriteLine(category + ": " + message);
        }

        public void HandleErrors(Exception ex)
        {
            // ToString includes the exception type, message and stack trace.
            MessageBox.Show(ex.ToString(), "Error");
        }

        /// <summary>
        /// Completes at once without loading anything.
        /// </summary>
        public Task LoadDictionaries()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// InvokeAsync yields a DispatcherOperation whose Task is a Task&lt;Task&gt;. Unwrap
        /// returns a task that ends only when the action's own task ends, so callers await the
        /// whole action and not just its start.
        /// </summary>
        public Task UIThread3(Func<Task> action)
        {
            return Application.Current.Dispatcher.InvokeAsync(action).Task.Unwrap();
        }

        /// <summary>
        /// Refreshes in the order animal, sample, test, all synchronously, then returns a completed
        /// task.
        /// </summary>
        public Task RefreshView(ICollectionView animalView, ICollectionView sampleView, ICollectionView testView)
        {
            animalView.Refresh();
            sampleView.Refresh();
            testView.Refresh();
            return Task.CompletedTask;
        }
        #endregion Services
    }
}

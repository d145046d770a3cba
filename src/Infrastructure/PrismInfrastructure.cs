// The program's shared types that this module uses. The services are handed in by the shell that
// loads the module.
using DatabaseModelCF.AnimalModel;
using Microsoft.Practices.Prism.PubSubEvents;
using PrismInfrastructure.Services;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;

namespace PrismInfrastructure
{
    /// <summary>
    /// The region key shared by the module's view registration and the host's lookup in
    /// RegionManager.ViewTypes.
    /// </summary>
    public static class RegionNames
    {
        public const string BodyRegion = "BodyRegion";
    }
}

namespace PrismInfrastructure.Events
{
    /// <summary>
    /// The payload is an int; the tests expect 1 when the animal view model becomes active.
    /// </summary>
    public class ShowStatusBar : PubSubEvent<int>
    {
    }

    /// <summary>
    /// The payload is unused; the tests see null published here when the view model becomes
    /// inactive.
    /// </summary>
    public class HideStatusBar : PubSubEvent<object>
    {
    }

    /// <summary>
    /// The tests show that publishing this makes the animal view model refresh its views again.
    /// </summary>
    public class RefreshAnimalDataGrid : PubSubEvent<object>
    {
    }
}

namespace PrismInfrastructure.ViewModels
{
    /// <summary>
    /// Exposes the model and selection services for binding.
    /// </summary>
    public interface IAnimalViewModel
    {
        IAnimalModelService AnimalModel { get; }

        ISelectionService SelectionService { get; }
    }
}

namespace PrismInfrastructure.Services
{
    public interface IErrorHandlerService
    {
        void HandleErrors(Exception ex);
    }

    public interface IDictionariesService
    {
        Task LoadDictionaries();
    }

    public interface IRefreshService
    {
        /// <summary>
        /// Takes the three views so that a single call refreshes animal, sample and test data
        /// together.
        /// </summary>
        Task RefreshView(ICollectionView animalView, ICollectionView sampleView, ICollectionView testView);
    }

    /// <summary>
    /// In ShellServices, View is the default view of Collection.
    /// </summary>
    public interface IAnimalModelService
    {
        ObservableCollection<Animal> Collection { get; }

        ICollectionView View { get; }
    }

    public interface ISampleModelService
    {
        ICollectionView View { get; }
    }

    public interface ITestModelService
    {
        ICollectionView View { get; }
    }

    /// <summary>
    /// Read-only here; ShellServices adds a setter on its own class.
    /// </summary>
    public interface ISelectionService
    {
        Animal SelectedAnimal { get; }
    }

    public interface IAnimalGenericSelectionService : ISelectionService
    {
    }

    /// <summary>
    /// This interface and the other memberless ones below exist so that resolving them finds a
    /// registration.
    /// </summary>
    public interface IAnimalMultiSelectionService
    {
    }

    public interface IAnimalFilterService
    {
    }

    public interface ISampleFilterService
    {
    }

    public interface ITestFilterService
    {
    }
}

namespace PrismInfrastructure.SharedServicesModuleProject.Tools
{
    public interface ISharedScaffoldingService
    {
        /// <summary>
        /// Returns a task for the whole action; ShellServices marshals it to the dispatcher, while
        /// the test fake runs it inline.
        /// </summary>
        Task UIThread3(Func<Task> action);
    }

    public interface ISharedReportingService
    {
    }

    public interface IPathService
    {
    }
}

namespace PrismInfrastructure.HeadersService
{
    public interface IHeaderService
    {
    }
}

namespace PrismInfrastructure.ModelServicesModule.DialogService
{
    public interface INewDialogsService
    {
    }

    public interface IEditDialogsService
    {
    }

    public interface ILabDeleteDialogsService
    {
    }
}

/*
 * Prism module for the animals area. The constructor resolves the error handler. Initialize then
 * tells Unity how to build AnimalViewModel, creates the controller, attaches AnimalItemsView to
 * the body region and logs a debug message. The registration has to come first, because the view
 * takes the view model in its constructor and is built through the container when its region
 * appears. An exception in Initialize goes to the error handler instead of escaping to the module
 * loader.
 */
using AnimalsModule.View;
using AnimalsModule.ViewModels;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Injection;
using PrismInfrastructure;
using PrismInfrastructure.HeadersService;
using PrismInfrastructure.ModelServicesModule;
using PrismInfrastructure.ModelServicesModule.DialogService;
using PrismInfrastructure.Services;
using PrismInfrastructure.SharedServicesModuleProject.Tools;
using System;
using System.Windows;

namespace AnimalsModule
{
    public class AnimalsModule : IModule
    {
        #region Fields

        private IErrorHandlerService errors;
        private IUnityContainer container = null;
        private AnimalsController controller = null;

        #endregion Fields

        /// <summary>
        /// The error handler is resolved outside any try block, so a failure here leaves the
        /// constructor.
        /// </summary>
        public AnimalsModule(IUnityContainer container)
        {
            this.container = container;
            errors = this.container.Resolve<IErrorHandlerService>();
        }

        public void Initialize()
        {
            try
            {
                // The 21 parameters must match the AnimalViewModel constructor in count and order.
                // Unity looks up the named ones (HeadersService, RefreshAnimal and the three
                // dialog names) under exactly those names, and only when the view model is
                // resolved, not at this point.
                container.RegisterType<AnimalViewModel>(
                    new InjectionConstructor(
                        new ResolvedParameter<IUnityContainer>(),
                        new ResolvedParameter<IEventAggregator>(),
                        new ResolvedParameter<ILoggerFacade>(),
                        new ResolvedParameter<IDictionariesService>(),
                        new ResolvedParameter<IAnimalGenericSelectionService>(),
                        new ResolvedParameter<IAnimalMultiSelectionService>(),
                        new ResolvedParameter<IAnimalModelService>(),
                        new ResolvedParameter<ISampleModelService>(),
                        new ResolvedParameter<ITestModelService>(),


                        new ResolvedParameter<IAnimalFilterService>(),
                        new ResolvedParameter<ISampleFilterService>(),
                        new ResolvedParameter<ITestFilterService>(),

                        new ResolvedParameter<IErrorHandlerService>(),

                        new ResolvedParameter<ISharedScaffoldingService>(),
                        new ResolvedParameter<ISharedReportingService>(),
                        new ResolvedParameter<IPathService>(),

                        new ResolvedParameter<IHeaderService>("HeadersService"),
                        new ResolvedParameter<IRefreshService>("RefreshAnimal"),

                        new ResolvedParameter<INewDialogsService>("AnimalViewNewDialogs"),
                        new ResolvedParameter<IEditDialogsService>("AnimalViewEditDialogs"),
                        new ResolvedParameter<ILabDeleteDialogsService>("AnimalViewLabDeleteDialogsService")
                        )
                    );


                // The controller is held in a field for the life of the module.
                controller = container.Resolve<AnimalsController>();

                IRegionManager regionManager = container.Resolve<IRegionManager>();
                // Prism creates the view when the body region exists, and its AnimalViewModel is
                // resolved with the registration above.
                regionManager.RegisterViewWithRegion(RegionNames.BodyRegion, typeof(AnimalItemsView));


                ILoggerFacade logger = container.Resolve<ILoggerFacade>();
                logger.Log("Animals Module Initialized", Category.Debug, Priority.None);
            }
            catch(Exception ex)
            {
                // Steps after the one that threw are skipped, and Initialize returns normally.
                errors.HandleErrors(ex);
            }
        }
    }
}

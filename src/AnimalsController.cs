/*
 * Keeps the Unity container it is given and resolves the event aggregator and region manager from
 * it when constructed, storing all three in private fields.
 */
using Microsoft.Practices.Prism.PubSubEvents;
using Microsoft.Practices.Prism.Regions;
using Unity;
using PrismInfrastructure;

namespace AnimalsModule
{
    public class AnimalsController
    {
        private IUnityContainer container = null;
        private IRegionManager regionManager = null;
        private IEventAggregator eventAggregator = null;

        public AnimalsController(IUnityContainer container)
        {
            this.container = container;
            eventAggregator = this.container.Resolve<IEventAggregator>();
            regionManager = this.container.Resolve<IRegionManager>();
        }

    }
}

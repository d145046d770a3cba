/*
 * Tests AnimalViewModel with a hand-written fake, ShellServices, that records each service call
 * together with IsBusy at that moment. Moq supplies the three model services, and a real
 * EventAggregator carries the published events. xUnit creates a new instance for each test, so
 * every test starts from a fresh view model with no recorded calls.
 */
using AnimalsModule.ViewModels;
using Microsoft.Practices.Prism.PubSubEvents;
using Moq;
using PrismInfrastructure.Events;
using PrismInfrastructure.Services;
using PrismInfrastructure.SharedServicesModuleProject.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace AnimalsModule.Tests
{
    public class AnimalViewModelTests
    {
        #region Setup
        /// <summary>
        /// Implements the three services the view model calls during loading. ViewModel is set
        /// after construction because the view model needs this fake first.
        /// </summary>
        private class ShellServices : IDictionariesService, ISharedScaffoldingService, IRefreshService
        {
            public readonly List<string> Calls = new List<string>();
            public AnimalViewModel ViewModel;
            public ICollectionView[] Views;

            public Task LoadDictionaries()
            {
                // Reading IsBusy here shows whether the dictionaries load while the view model is
                // busy.
                Calls.Add("dictionaries, busy " + ViewModel.IsBusy);
                return Task.CompletedTask;
            }

            public Task UIThread3(Func<Task> action)
            {
                Calls.Add("UI thread");
                // Runs the action inline with no dispatcher; because every task here is already
                // complete, loading finishes before Execute returns.
                return action();
            }

            public Task RefreshView(ICollectionView animalView, ICollectionView sampleView, ICollectionView testView)
            {
                Calls.Add("refresh, busy " + ViewModel.IsBusy);
                Views = new[] { animalView, sampleView, testView };
                return Task.CompletedTask;
            }
        }

        private readonly EventAggregator eventAggregator = new EventAggregator();
        private readonly ShellServices shell = new ShellServices();
        /// <summary>
        /// Three distinct mocks let the first test check that the refresh receives the animal,
        /// sample and test views in that order.
        /// </summary>
        private readonly ICollectionView[] views =
            { Mock.Of<ICollectionView>(), Mock.Of<ICollectionView>(), Mock.Of<ICollectionView>() };

        public AnimalViewModelTests()
        {
            // shell fills the three positions whose interfaces it implements; the other arguments
            // are null.
            shell.ViewModel = new AnimalViewModel(null, eventAggregator, null, shell, null, null,
                Mock.Of<IAnimalModelService>(m => m.View == views[0]),
                Mock.Of<ISampleModelService>(m => m.View == views[1]),
                Mock.Of<ITestModelService>(m => m.View == views[2]),
                null, null, null, null, shell, null, null, null, shell, null, null, null);
        }
        #endregion Setup

        [Fact]
        public void LoadingLoadsTheDictionariesOnceAndRefreshesEachTime()
        {
            AnimalViewModel viewModel = shell.ViewModel;
            List<string> changed = new List<string>();
            viewModel.PropertyChanged += (sender, e) => changed.Add(e.PropertyName + " " + viewModel.IsBusy);

            viewModel.LoadedCommand.Execute();

            // The first load goes through the UI-thread call, then loads dictionaries, then
            // refreshes, with the view model busy throughout.
            Assert.Equal(new[] { "UI thread", "dictionaries, busy True", "refresh, busy True" }, shell.Calls);
            Assert.True(views.SequenceEqual(shell.Views));
            // IsBusy is raised once as true and once as false.
            Assert.Equal(new[] { "IsBusy True", "IsBusy False" }, changed);
            Assert.False(viewModel.IsBusy);

            shell.Calls.Clear();
            eventAggregator.GetEvent<RefreshAnimalDataGrid>().Publish(null);
            viewModel.LoadedCommand.Execute();

            // After the event and a second load there are two refreshes and no dictionaries or
            // UI-thread entries, so dictionaries load only on the first run.
            Assert.Equal(new[] { "refresh, busy True", "refresh, busy True" }, shell.Calls);
            Assert.False(viewModel.IsBusy);
        }

        [Fact]
        public void BecomingActiveShowsTheStatusBarAndInactiveHidesIt()
        {
            AnimalViewModel viewModel = shell.ViewModel;
            List<string> published = new List<string>();
            eventAggregator.GetEvent<ShowStatusBar>().Subscribe(payload => published.Add("show " + payload));
            eventAggregator.GetEvent<HideStatusBar>().Subscribe(payload => published.Add("hide " + payload));
            int changes = 0;
            viewModel.IsActiveChanged += (sender, e) => changes++;

            viewModel.IsActive = true;
            // The repeated true publishes nothing more and raises IsActiveChanged only once.
            viewModel.IsActive = true;
            Assert.Equal(new[] { "show 1" }, published);
            Assert.Equal(1, changes);

            viewModel.IsActive = false;
            // The null payload concatenates as empty text, which gives "hide " with a trailing
            // space.
            Assert.Equal(new[] { "show 1", "hide " }, published);
            Assert.Equal(2, changes);
        }
    }
}

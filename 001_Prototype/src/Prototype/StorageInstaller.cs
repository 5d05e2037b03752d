/*
 * Binds the backpack storage (size 20) and equipment storage (size 4) by having a single
 * ContainersFactory build them from two settings objects. Each binding resolves the factory from
 * the container at injection time, so binding the factory last still works.
 */
using Containers.Controllers;
using Containers.Models;
using Survival.Views;
using Survival.Windows;
using Zenject;
using ContainersFactory = Containers.Controllers.ContainersFactory;

namespace Prototype
{
    public class StorageInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Storage.Settings backpack = new Storage.Settings() {Size = 20, Uid = "Backpack"};
            Storage.Settings equipment = new Storage.Settings() {Size = 4, Uid = "Equipment"};

            // Bindings
            Container.Bind<Containers.IStorage>().FromMethod((c) => GetContainersFactory(c).Container(backpack))
                .WhenInjectedInto<UIBackpackView>();

            Container.Bind<StackContainer>().FromMethod(context => GetContainersFactory(context).Stack(backpack))
                .WhenInjectedInto<Consumator>();

            // AsSingle makes each of these two containers built on first use and then shared by
            // everything that resolves it.
            Container.Bind<StackContainer>().FromMethod(context => GetContainersFactory(context).Stack(backpack)).AsSingle();
            Container.Bind<CellContainer>().FromMethod(context => GetContainersFactory(context).SuperCell(backpack, equipment)).AsSingle();
            // The ids let consumers ask for the backpack or equipment storage explicitly by giving
            // that Id on their Inject attribute.
            Container.Bind<Containers.IStorage>().WithId("backpack").FromMethod(context => GetContainersFactory(context).Container(backpack));
            Container.Bind<Containers.IStorage>().WithId("equipment").FromMethod(context => GetContainersFactory(context).Container(equipment));
            Container.BindInterfacesAndSelfTo<ContainersFactory>().AsSingle();
        }

        private static ContainersFactory GetContainersFactory(InjectContext context)
        {
            return context.Container.Resolve<ContainersFactory>();
        }
    }
}

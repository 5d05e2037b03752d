/*
 * Creates storages and wraps them in cell or stack containers. Plain storages are cached by Uid,
 * so every request with the same Uid shares one Storage and its cells. Combined storages are built
 * fresh on each call under a generated name and are not cached. The wrappers are always new
 * objects, so two containers over one Uid edit the same cells.
 */
using System.Collections.Generic;
using Containers.Models;
using Settings = Containers.Models.Storage.Settings;
using UnityEngine;

namespace Containers.Controllers
{
    public class ContainersFactory
    {
        private readonly Things.Models.Items _database;
        private readonly Dictionary<string, IStorage> _containers = new Dictionary<string, IStorage>();

        public ContainersFactory(Things.Models.Items database)
        {
            _database = database;
        }

        public IStorage Container(Settings settings)
        {
            // The first settings seen for a Uid fix its size, and later calls with another Size
            // still get the cached storage.
            if (!_containers.ContainsKey(settings.Uid))
                _containers[settings.Uid] = new Models.Storage(settings);
            return _containers[settings.Uid];
        }

        public IStorage Container(string uid, int length)
        {
            if (!_containers.ContainsKey(uid))
                _containers[uid] = new Models.Storage(new Settings
                {
                    Size = length,
                    Uid = uid
                });

            // A cached storage whose length differs is replaced by a new empty one. The old
            // storage's cells and listeners are then no longer reachable through the factory.
            if (_containers[uid].Cells.Length != length)
                _containers[uid] = new Models.Storage(new Settings
                {
                    Size = length,
                    Uid = uid
                });

            return _containers[uid];
        }

        public CellContainer Cell(Settings settings)
        {
            return new CellContainer(Container(settings), _database);
        }

        public CellContainer Cell(IStorage container)
        {
            return new CellContainer(container, _database);
        }

        public StackContainer Stack(Settings settings)
        {
            return new StackContainer(Container(settings), _database);
        }

        public StackContainer Stack(Models.Storage storage)
        {
            return new StackContainer(storage, _database);
        }

        public StackContainer SuperStack(Settings a, Settings b)
        {
            return SuperStack(Container(a), Container(b));
        }

        public CellContainer SuperCell(Settings a, Settings b)
        {
            return SuperCell(Container(a), Container(b));
        }

        public CellContainer MultiCell(params Settings[] storages)
        {
            var list = new List<IStorage>();
            foreach (Settings setting in storages)
            {
                list.Add(Container(setting));
            }
            return MultiCell(list);
        }

        public StackContainer SuperStack(IStorage a, IStorage b)
        {
            // The suffix comes from Random.Range(0, 1000000), an integer from 0 to 999999, and the
            // name is not checked against other storages.
            var superStorage = new SuperStorage("SuperStackContainer" + Random.Range(0, 1000000));
            superStorage.Add(a);
            superStorage.Add(b);
            return new StackContainer(superStorage, _database);
        }

        public CellContainer SuperCell(IStorage a, IStorage b)
        {
            var superStorage = new SuperStorage("SuperCellContainer" + Random.Range(0, 1000000));
            superStorage.Add(a);
            superStorage.Add(b);
            return new CellContainer(superStorage, _database);
        }

        /// <summary>
        /// Storages are joined in list order, so their cells follow one another in the combined
        /// index range.
        /// </summary>
        public CellContainer MultiCell(List<IStorage> storages)
        {
            var superStorage = new SuperStorage("MultyCellContainer" + Random.Range(0, 1000000));
            foreach (var storage in storages)
            {
                superStorage.Add(storage);
            }

            return new CellContainer(superStorage, _database);
        }

        /// <summary>
        /// Returns false when no storage is cached under that Uid. Containers that already hold the
        /// storage keep using it.
        /// </summary>
        public bool RemoveContainer(string storageUid) => _containers.Remove(storageUid);
    }
}

/*
 * Provides a fixed-size storage of cells, plus serializable shapes for saving cell data. Storage
 * owns its Cell objects and a list of listeners; containers change cells and then call Fire so
 * that every registered callback runs. StorageJson, CellData and CellsData hold a kind uid in U
 * and a quantity in Q, built from cells or from ingredients.
 */
using System;
using System.Collections.Generic;
using Things.Models;
using UnityEngine;

namespace Containers.Models
{
    [Serializable]
    public class Storage : IStorage
    {
        private readonly string _saveKey;

        [Serializable]
        public class Settings
        {
            public string Uid;
            public int Size;
        }

        private readonly List<Action> _listeners = new List<Action>();

        /// <summary>
        /// Every slot gets its own empty Cell, so no index holds null; a Size of 0 gives an empty
        /// array.
        /// </summary>
        public Storage(Settings settings)
        {
            Uid = settings.Uid;
            _saveKey = "Container[" + settings.Uid + "].DataRaft";
            Cells = new Cell[settings.Size];
            for (int i = 0, cnt = settings.Size; i < cnt; i++)
            {
                Cells[i] = new Cell();
            }
        }
        
        public string Uid { get; private set; }
        public Cell[] Cells { get; private set; }

        /// <summary>
        /// Returns the first selected cell by index, or null; later selected cells are not seen.
        /// </summary>
        public Cell Selected
        {
            get
            {
                for (int i = 0, cnt = Cells.Length; i < cnt; i++)
                {
                    if (Cells[i].Selected)
                        return Cells[i];
                }

                return null;
            }
        }

        public int Length => Cells.Length;

        /// <summary>
        /// Returns the first cell that holds the kind, or null.
        /// </summary>
        public Cell Find(ThingType kind)
        {
            for (int i = 0, cnt = Cells.Length; i < cnt; i++)
            {
                if (Cells[i].Thing != null && Cells[i].Thing.Uid == kind)
                    return Cells[i];
            }

            return null;
        }

        /// <summary>
        /// Resets the cells in place and fires nothing, so listeners hear of it only on the next
        /// Fire.
        /// </summary>
        public void Clear()
        {
            for (int i = 0, cnt = Cells.Length; i < cnt; i++)
            {
                Cells[i].Reset();
            }
        }

        public void Listen(Action callback)
        {
            // Registering the same callback twice keeps a single entry, so it runs once per Fire.
            if (_listeners.Contains(callback) is false)
                _listeners.Add(callback);
        }

        public void Unlisten(Action callback)
        {
            if (_listeners.Contains(callback))
                _listeners.Remove(callback);
        }

        public void Fire()
        {
            foreach (Action method in _listeners)
            {
                method.Invoke();
            }
        }
    }

    [Serializable]
    public class StorageJson
    {
        public string U;
        public CellData[] C;

        public StorageJson(string uid, int length)
        {
            U = uid;
            C = new CellData[length];
        }
    }

    [Serializable]
    public class CellData
    {
        public string U;
        public int Q;

        public CellData(){}

        public CellData CopyFrom(Cell cell)
        {
            // An empty cell, or one with quantity 0, leaves U null and Q at 0.
            if (cell.Quantity > 0)
            {
                U = cell.Thing.Uid.Uid;
                Q = cell.Quantity;
            }

            return this;
        }
        
        public static CellData Create(Cell cell)
        {
            return new CellData().CopyFrom(cell);
        }
        
        public static CellData Create(Ingredient ingredient)
        {
            return new CellData
            {
                U = ingredient.Thing.Uid,
                Q = ingredient.Amount
            };
        }
    }

    [Serializable]
    public class CellsData
    {
        public List<CellData> Cells = new List<CellData>();

        public CellsData() { }

        public CellsData(CellData[] data)
        {
            Cells.AddRange(data);
        }
        
        /// <summary>
        /// Each ingredient becomes one entry, in input order.
        /// </summary>
        public CellsData(Ingredient[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                Cells.Add(new CellData
                {
                    U = data[i].Thing.Uid, 
                    Q = data[i].Amount
                });
            }
        }

        public void AddRange(CellData[] cells)
        {
            Cells.AddRange(cells);
        }
    }
}

/*
 * Declares an identified storage of cells with a selected cell and a length, lookup of a cell by
 * thing type, clearing, and parameterless callbacks added through Listen, removed through
 * Unlisten, alongside Fire.
 */
using Containers.Models;
using System;
using Things.Models;

namespace Containers
{
    public interface IStorage
    {
        string Uid { get; }

        Cell[] Cells { get; }

        Cell Selected { get; }

        int Length { get; }

        Cell Find(ThingType kind);

        void Clear();

        void Listen(Action callback);

        void Unlisten(Action callback);

        void Fire();
    }
}

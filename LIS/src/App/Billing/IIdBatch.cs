/*
 * Disposable batch that collects integer ids through add and remove calls and then commits them.
 */
using System;

namespace App.Billing
{
    internal interface IIdBatch : IDisposable
    {
        void Commit();
        void AddId(int id);
        void RemoveIdEntry(int id);
    }
}

/*
 * Orders lists of locks by the release time of each list's first lock, earlier times sorting
 * first.
 */
using MIVITIX.Core.Domain.Data.Entities.System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal class LockReleaseTimeComparer : IComparer<List<Lock>>
    {
        public int Compare(List<Lock> x, List<Lock> y)
        {
            return System.DateTime.Compare(x.FirstOrDefault().ReleaseTime, y.FirstOrDefault().ReleaseTime);
        }
    }
}

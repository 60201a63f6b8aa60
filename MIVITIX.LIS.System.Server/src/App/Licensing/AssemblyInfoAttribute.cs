/*
 * Declares an attribute that takes one string and discards it; applied assembly-wide.
 */
using System;
using App.Licensing;

[assembly: AssemblyInfo("MIVITIX.LIS.Licenses.Server.Services")]

namespace App.Licensing
{
    class AssemblyInfoAttribute : Attribute
    {
        public AssemblyInfoAttribute(String str) { }
    }
}

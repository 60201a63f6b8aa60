/*
 * Holds a code and a name as plain get/set properties on top of LISDTO. PathologyPrefixProfile
 * fills it from a PathologyPrefixDTO through AutoMapper, which matches these two properties to the
 * DTO's members by name.
 */
namespace App.Billing;

using System;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.DataTransferObjects.Results.Standard;
using MIVITIX.Core.DataTransferObjects.Results.Toxicology;
using MIVITIX.Core.Domain.Data.Interfaces;
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Shared.Enums;
using LIS.Express.ViewModels.Results.Pathology;

internal class PathologyPrefix2: LISDTO
{

    private String code;

    private String name;


    /// <summary>
    /// The parameterless constructor lets AutoMapper create the object before it assigns Code and
    /// Name.
    /// </summary>
    public PathologyPrefix2()
    {
    }


    public String Code
    {
        get
        {
            return this.code;
        }
        set
        {
            this.code = value;
        }
    }

    public String Name
    {
        get
        {
            return this.name;
        }
        set
        {
            this.name = value;
        }
    }
}

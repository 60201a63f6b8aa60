/*
 * Holds one flat employee row for display: code, three name parts, department name, username and
 * start date. Each is a plain field behind a get/set property, and the setters store the value as
 * given, with no validation.
 */
using System;

using MIVITIX.Core.DataTransferObjects;

namespace LIS.Express.Forms.MasterFiles.Employees {
  public class EmployeeGrid : LISDTO {

    /// <summary>
    /// The string fields stay null until assigned, so readers of these properties must allow for
    /// null.
    /// </summary>
    private string code;

    private string lastName;

    private string firstName;

    private string middleName;

    private string departmentName;

    private string username;

    /// <summary>
    /// Being a DateTime value, this is DateTime.MinValue rather than null when never set.
    /// </summary>
    private DateTime startedDate;

    public EmployeeGrid() {
    }

    public string Code {
      get {
        return this.code;
      }
      set {
        this.code = value;
      }
    }

    public string LastName {
      get {
        return this.lastName;
      }
      set {
        this.lastName = value;
      }
    }

    public string FirstName {
      get {
        return this.firstName;
      }
      set {
        this.firstName = value;
      }
    }

    public string MiddleName {
      get {
        return this.middleName;
      }
      set {
        this.middleName = value;
      }
    }

    public string DepartmentName {
      get {
        return this.departmentName;
      }
      set {
        this.departmentName = value;
      }
    }

    public string Username {
      get {
        return this.username;
      }
      set {
        this.username = value;
      }
    }

    public DateTime StartedDate {
      get {
        return this.startedDate;
      }
      set {
        this.startedDate = value;
      }
    }
  }
}

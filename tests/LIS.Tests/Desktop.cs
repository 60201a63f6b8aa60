using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Billing;
using DevExpress.XtraBars;
using LIS.Forms.Main;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.EntityFramework.Services.Impl;
using MIVITIX.LIS.Environment;

namespace LIS.Tests
{
    /// <summary>
    /// The program behind its licence check, as StartupChecker and the login form leave it: the core services over a new
    /// database of the SQL Server stand-in, a signed-in user, and the main window; jobs start from its menu handlers.
    /// </summary>
    public abstract class Desktop : IDisposable
    {
        protected const string UserName = "admin", Password = "secret";
        private readonly string _file = Path.Combine(Path.GetTempPath(), "mivitix-" + Guid.NewGuid().ToString("N") + ".db");

        protected Desktop()
        {
            ConnectionString = "Data Source=" + _file + ";Initial Catalog=LIS;Integrated Security=True";
            GlobalConfiguration.Current.Services.Clear<ISqlProviderService>();
            GlobalConfiguration.Current.Services.Clear<IProviderService>();
            GlobalConfiguration.Current.Services.Add<ISqlProviderService>(new SqlProviderService(ConnectionString));
            GlobalConfiguration.Current.Services.Add<IProviderService>(new ProviderService(ConnectionString));
        }

        protected string ConnectionString { get; }

        protected IUnitOfWork Data() => GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create();

        /// <summary>A client with the address its table requires, down to the country.</summary>
        protected static Client NewClient(string code = "C-12") => new Client { Code = code, Name = "North Clinic", Address = "1 Main St", Phone = "555-0101", Active = true,
            ZipCode = new ZipCode { Code = "33101", City = new City { Name = "Miami", State = new State { Name = "Florida", USPCode = "FL", Country = new Country { Name = "USA", ISOCode = "US" } } } } };

        /// <summary>Adds an employee, sets the password through the program's own reset, and signs in as the login form does.</summary>
        protected void SignIn()
        {
            int id;
            using (IUnitOfWork unitOfWork = Data())
            {
                var employee = new Employee { Code = "ADM", Username = UserName, FirstName = "Ada", LastName = "Admin", Phone = "555-0100", Position = "Technologist", Password = new byte[0], Active = true };
                unitOfWork.Insert(employee);
                unitOfWork.Commit();
                id = employee.Id;
            }
            UserAuthenticator.Instance.ResetPassword(id, Password);
            if (!UserAuthenticator.Instance.Login(UserName, Password))
            {
                throw new InvalidOperationException("sign-in failed");
            }
        }

        /// <summary>Instance members that are not public: a screen's controls and handlers.</summary>
        protected const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>The main window as Program builds it; it becomes ExpressMainForm.Instance, which the screens use as owner.</summary>
        protected static ExpressMainForm MainWindow() => new ExpressMainForm();

        /// <summary>Clicks the main-window menu item whose ItemClick runs the named handler.</summary>
        protected static void Click(ExpressMainForm main, string handler)
        {
            FieldInfo itemClick = typeof(BarItem).GetField("ItemClick", Private);
            BarItem item = typeof(ExpressMainForm).GetFields(Private)
                .Where(f => typeof(BarItem).IsAssignableFrom(f.FieldType))
                .Select(f => (BarItem)f.GetValue(main))
                .First(i => i != null && ((Delegate)itemClick.GetValue(i))?.GetInvocationList().Any(d => d.Method.Name == handler) == true);
            item.PerformClick();
            Pump();
        }

        /// <summary>Runs the message loop until the condition holds (the screens load on the UI thread's async calls).</summary>
        protected static void Pump(Func<bool> until = null, int milliseconds = 5000)
        {
            var watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            while (until != null && !until() && watch.ElapsedMilliseconds < milliseconds);
        }

        protected static T Opened<T>(Form owner) where T : Form => owner.OwnedForms.OfType<T>().Single();

        /// <summary>A screen's private field (its controls), declared on the screen's type or on the given base type.</summary>
        protected static T Field<T>(object owner, string name, Type declaring = null) =>
            (T)(declaring ?? owner.GetType()).GetField(name, Private).GetValue(owner);

        public virtual void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            UserAuthenticator.Instance.Logout();
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
            foreach (var file in Directory.GetFiles(Path.GetTempPath(), Path.GetFileName(_file) + "*"))
            {
                File.Delete(file);
            }
        }
    }
}

/*
 * Signs employees in by looking up an active Employee by exact username and comparing a Base64
 * hash of the typed password with the stored hash bytes. The signed-in user is kept on a shared
 * authenticator that is created on first use, and static helpers read that user, giving null or an
 * empty string when nobody is signed in. A lock manager runs a repeating check that locks the main
 * form and shows a password dialog after inactivity. Locking also starts a one-time timer that
 * forces logout if the session stays locked. The menu classes at the end only pass pairs of
 * resource strings to Area.
 */
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.LIS.Cryptography.Hash;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Timers;
using System.Windows.Forms;
using LIS.Enums;
using LIS.Forms.Main;

namespace App.Billing
{
	internal class UserAuthenticator
	{
		/// <summary>
		/// Fails fast with ArgumentNullException so every later hash call can rely on a hash
		/// service being present.
		/// </summary>
		internal UserAuthenticator(IHashService hashService)
		{
			IHashService service = hashService;
			if (hashService == null)
			{
				throw new ArgumentNullException(ResourceStrings.GetString2(15781));
			}
			this.hashService = service;
		}

		/// <summary>
		/// The first read builds the shared authenticator with SHA2Service, and every later read
		/// returns that same object.
		/// </summary>
		internal static UserAuthenticator Instance
		{
			get
			{
				UserAuthenticator result;
				if ((result = UserAuthenticator.instance) == null)
				{
					result = (UserAuthenticator.instance =
						new UserAuthenticator(new SHA2Service()));
				}

				return result;
			}
		}

		public User CurrentUser
		{
			get
			{
				return this.currentUser;
			}
		}

		/// <summary>
		/// The signed-in user is replaced only on success, so a failed attempt leaves any earlier
		/// user signed in.
		/// </summary>
		public bool Login(string username, string password, bool writePermissions = false)
		{
			User loggedUser;
			if (this.TryAuthenticate(username, password, out loggedUser))
			{
				this.currentUser = loggedUser;
				return true;
			}

			return false;
		}

		public void Logout()
		{
			this.currentUser = null;
		}

		/// <summary>
		/// Returns false with loggedUser null when no active employee matches, when the hashes
		/// differ, or when anything throws. Throws are caught and logged, including the one for a
		/// missing SQL provider.
		/// </summary>
		public bool TryAuthenticate(string username, string password,
			out User loggedUser)
		{
			var cs = new LoginCriteria();
			cs.userName = username;
			loggedUser = null;
			try
			{
				ISqlProviderService sqlProviderService =
					GlobalConfiguration.Current.Services.Get<ISqlProviderService>();
				if (sqlProviderService == null)
				{
					throw new InvalidOperationException(string.Format(
						ResourceStrings.GetString2(15699),
						typeof(ISqlProviderService)));
				}

				using (IUnitOfWork unitOfWork = sqlProviderService.Create())
				{
					var csa = unitOfWork.GetRepository<Employee>();
					// The projection reads only the needed columns. If two active employees share
					// the username, SingleOrDefault throws, the catch below handles it, and the
					// login fails.
					var user = csa.GetActives().Select(x =>
						new
						{
							Id = x.Id,
							Username = x.Username,
							FirstName = x.FirstName,
							LastName = x.LastName,
							Password = x.Password,
							Role = x.Role,
							Permissions = x.Permissions
						}).SingleOrDefault(x => x.Username == cs.userName);
					if (user == null)
					{
						return false;
					}

					// The typed password goes through HashPassword, and the stored bytes are
					// Base64-encoded, so both sides are compared as strings in the same form.
					string passwordHash = this.HashPassword(password);
					string storedHash = Convert.ToBase64String(user.Password);
					if (passwordHash != storedHash)
					{
						return false;
					}

					// The User gets the Base64 hash, never the plain password.
					loggedUser = new User(
						user.Id,
						user.Username, user.FirstName,
						user.LastName, passwordHash,
						user.Role,
						user.Permissions);
					// Runs only after a match, so the unit of work is tagged with a name that has
					// just been verified.
					unitOfWork.SetUserName(cs.userName);

					return true;
				}
			}
			catch (Exception e)
			{
				// Logged, after which control falls through to the shared false result.
				LISLogger.WriteErrorLog(e, null);
			}

			return false;
		}

		/// <summary>
		/// Sets a new password without checking the old one. It throws InvalidOperationException
		/// when the provider or the employee is missing.
		/// </summary>
		public void ResetPassword(int userId, string newPassword)
		{
			ISqlProviderService sqlProviderService = GlobalConfiguration.Current.Services.Get<ISqlProviderService>();
			if (sqlProviderService == null)
			{
				throw new InvalidOperationException();
			}

			using (IUnitOfWork unitOfWork = sqlProviderService.Create())
			{
				Employee employee = unitOfWork.GetRepository<Employee>().GetById(userId);
				if (employee == null)
				{
					throw new InvalidOperationException();
				}

				byte[] bytes = Encoding.Unicode.GetBytes(newPassword);
				// Stores the raw digest bytes, which TryAuthenticate later Base64-encodes before
				// comparing.
				employee.Password = this.hashService.ComputeHash(bytes);
				unitOfWork.Update<Employee>(employee);
				bool flag = unitOfWork.Commit(true);
			}
		}

		/// <summary>
		/// Returns false and writes nothing when the old password's hash differs. Otherwise it
		/// stores the new hash and returns the Commit result.
		/// </summary>
		public bool ChangePassword(int userId, string newPassword,
			string oldPassword)
		{
			ISqlProviderService sqlProviderService = GlobalConfiguration.Current.Services.Get<ISqlProviderService>();
			if (sqlProviderService == null)
			{
				throw new InvalidOperationException();
			}

			using (IUnitOfWork unitOfWork = sqlProviderService.Create())
			{
				Employee employee = unitOfWork.GetRepository<Employee>().GetById(userId);
				if (employee == null)
				{
					throw new InvalidOperationException();
				}

				string text = this.HashPassword(oldPassword);
				string text2 = Convert.ToBase64String(employee.Password);
				if (text != text2)
				{
					return false;
				}

				byte[] bytes = Encoding.Unicode.GetBytes(newPassword);
				employee.Password = this.hashService.ComputeHash(bytes);
				unitOfWork.Update<Employee>(employee);
				return unitOfWork.Commit(true);
			}
		}

		/// <summary>
		/// Encoding.Unicode gives UTF-16LE bytes, two per character, so "ab" becomes four bytes
		/// before hashing. The same encoding has to be used when passwords are set, or the hashes
		/// will never match.
		/// </summary>
		private string HashPassword(string password)
		{
			byte[] bytes = Encoding.Unicode.GetBytes(password);
			byte[] bytes2 = this.hashService.ComputeHash(bytes);
			return Convert.ToBase64String(bytes2);
		}

		/// <summary>
		/// Null when nobody is signed in, otherwise the user's Id.
		/// </summary>
		internal static int? CurrentUserId
		{
			get
			{
				User user =
					UserAuthenticator.Instance.CurrentUser;
				if (user == null)
				{
					return null;
				}

				return new int?(user.Id);
			}
		}

		/// <summary>
		/// Gives an empty string both when nobody is signed in and when FullName is null.
		/// </summary>
		internal static string CurrentUserFullName
		{
			get
			{
				User user =
					UserAuthenticator.Instance.CurrentUser;
				string result;
				if (user == null)
				{
					result = null;
				}
				else
				{
					result = user.FullName;
				}

				return result ?? string.Empty;
			}
		}

		internal static string CurrentUsername
		{
			get
			{
				User user =
					UserAuthenticator.Instance.CurrentUser;
				string result;
				if (user == null)
				{
					result = null;
				}
				else
				{
					result = user.Username;
				}

				return result ?? string.Empty;
			}
		}

		/// <summary>
		/// With nobody signed in, the left side is null and is compared with the resource string as
		/// it stands.
		/// </summary>
		internal static bool IsAnonymousUser
		{
			get
			{
				User user =
					UserAuthenticator.Instance.CurrentUser;
				return ((user != null)
					? user.Username
					: null) == ResourceStrings.GetString2(15768);
			}
		}

		/// <summary>
		/// Static, so one value is shared by all callers. It is only stored here.
		/// </summary>
		internal static RequirementMode RequirementMode
		{
			get
			{
				return UserAuthenticator.requirementMode;
			}

			set
			{
				UserAuthenticator.requirementMode = value;
			}
		}

		private static UserAuthenticator instance;

		private User currentUser;

		private readonly IHashService hashService;

		private static RequirementMode requirementMode;

		/// <summary>
		/// Holds the username that the lookup lambda reads.
		/// </summary>
		private sealed class LoginCriteria
		{
			public LoginCriteria()
			{
			}

			public string userName;
		}
	}

	/// <summary>
	/// Timers are created here but not started. The logout timer has AutoReset false, so it fires
	/// once per Start, and the check timer repeats at its default.
	/// </summary>
	internal class SessionLockManager
	{
		private SessionLockManager()
		{
			this.lastActivity = DateTime.Now;
			this.logoutTimer =
				new System.Timers.Timer(this.logoutTimeout.TotalMilliseconds)
				{
					AutoReset = false
				};
			this.logoutTimer.Elapsed += this.OnLogoutTimerElapsed;
			this.lockCheckTimer =
				new System.Timers.Timer(this.lockCheckInterval.TotalMilliseconds);
			this.lockCheckTimer.Elapsed += this.OnLockCheckTimerElapsed;
		}

		public bool IsLocked
		{
			get
			{
				return this.isLocked;
			}

			set
			{
				this.isLocked = value;
			}
		}

		internal static SessionLockManager Instance
		{
			get
			{
				SessionLockManager result;
				if ((result = SessionLockManager.instance) == null)
				{
					result = (SessionLockManager.instance =
						new SessionLockManager());
				}

				return result;
			}
		}

		/// <summary>
		/// Does nothing when not locked. The activity time is reset before the check timer
		/// restarts, so an old timestamp cannot lock the session again on the next check.
		/// </summary>
		public void Unlock()
		{
			if (!this.IsLocked)
			{
				return;
			}

			this.ResetActivityTimer();
			this.StopInactivityTimer();
			this.StartLockCheckTimer();
			this.IsLocked = false;
			ExpressMainForm.Instance.Unlock();
		}

		/// <summary>
		/// Clears the lock flag, closes the password dialog if one was shown, then signs out
		/// through the main form.
		/// </summary>
		public void ForceLogout()
		{
			this.IsLocked = false;
			if (this.passwordDialog != null)
			{
				this.passwordDialog.CloseDialog();
			}

			ExpressMainForm.Instance.Logout();
		}

		public void StopInactivityTimer()
		{
			this.logoutTimer.Stop();
		}

		private void StartInactivityTimer()
		{
			this.logoutTimer.Start();
		}

		/// <summary>
		/// The guard stops repeated locking. The check timer is stopped so it cannot call Lock
		/// again while locked, and the logout countdown starts.
		/// </summary>
		public void Lock()
		{
			if (this.IsLocked)
			{
				return;
			}

			this.IsLocked = true;
			this.StopLockCheckTimer();
			this.StartInactivityTimer();
			SessionLockManager.LockMainForm();
			this.ShowPasswordDialog();
		}

		private void ShowPasswordDialog()
		{
			this.passwordDialog = new PasswordDialog();
			DialogResult dialogResult =
				WinFormsHelpers.ShowDialogTracked(
					this.passwordDialog,
					ExpressMainForm.Instance);
		}

		private static void LockMainForm()
		{
			ExpressMainForm.Instance.Lock();
		}

		/// <summary>
		/// System.Timers events run on a pool thread, so ForceLogout is sent to the form's UI
		/// thread with Invoke.
		/// </summary>
		private void OnLogoutTimerElapsed(object sender,
			ElapsedEventArgs e)
		{
			ExpressMainForm.Instance.Invoke(new Action(this.ForceLogout));
		}

		private void OnLockCheckTimerElapsed(object sender,
			ElapsedEventArgs e)
		{
			this.CheckInactivity();
		}

		/// <summary>
		/// Skips locking while the splash screen is visible, and locks on the UI thread through
		/// Invoke.
		/// </summary>
		private void CheckInactivity()
		{
			if (!this.IsInactive() || SplashHelper.IsSplashVisible)
			{
				return;
			}

			object result = ExpressMainForm.Instance.Invoke(new Action(this.Lock));
		}

		/// <summary>
		/// For example, last activity at 10:00 and now 10:15 gives 15 minutes, which is at least
		/// the timeout, so this returns true.
		/// </summary>
		private bool IsInactive()
		{
			return DateTime.Now.Subtract(this.lastActivity) >= this.inactivityTimeout;
		}

		public void StopLockCheckTimer()
		{
			this.lockCheckTimer.Stop();
		}

		public void StartLockCheckTimer()
		{
			this.lockCheckTimer.Start();
		}

		public void ResetActivityTimer()
		{
			this.lastActivity = DateTime.Now;
		}

		/// <summary>
		/// Only moves beyond the threshold on either axis count as activity. From (100,100), a move
		/// to (104,103) is ignored, while a move to (106,100) differs by 6, so it is stored and the
		/// activity time is reset. The first position starts at (0,0).
		/// </summary>
		public void UpdateMousePosition(int x,
			int y)
		{
			if (Math.Abs(this.lastMousePosition.X - x) > MouseMoveThreshold ||
				Math.Abs(this.lastMousePosition.Y - y) > MouseMoveThreshold)
			{
				this.lastMousePosition.X = x;
				this.lastMousePosition.Y = y;
				this.ResetActivityTimer();
			}
		}

		private static SessionLockManager instance;

		private PasswordDialog passwordDialog;

		private readonly System.Timers.Timer logoutTimer;

		private readonly System.Timers.Timer lockCheckTimer;

		private DateTime lastActivity;

		private Point lastMousePosition;

		private const int MouseMoveThreshold = 5;

		private bool isLocked;

		/// <summary>
		/// Time allowed in the locked state before a forced logout.
		/// </summary>
		private readonly TimeSpan logoutTimeout = TimeSpan.FromHours(1.0);

		/// <summary>
		/// Idle time before the check locks the session.
		/// </summary>
		private readonly TimeSpan inactivityTimeout = TimeSpan.FromMinutes(15.0);

		/// <summary>
		/// How often the repeating check compares the idle time with the timeout.
		/// </summary>
		private readonly TimeSpan lockCheckInterval = TimeSpan.FromSeconds(30.0);
	}

	internal class AccountMenuItem : Area
	{
		public AccountMenuItem() : base(
			ResourceStrings.GetString2(15804),
			ResourceStrings.GetString2(15819))
		{
		}
	}

	/// <summary>
	/// Sample, Reagent and Instrument items share the same first resource string and differ only in
	/// the second.
	/// </summary>
	internal class SampleMenuItem : Area
	{
		public SampleMenuItem() : base(
			ResourceStrings.GetString2(15858),
			ResourceStrings.GetString2(15879))
		{
		}
	}

	internal class ReagentMenuItem : Area
	{
		public ReagentMenuItem() : base(
			ResourceStrings.GetString2(15858),
			ResourceStrings.GetString2(15906))
		{
		}
	}

	internal class InstrumentMenuItem : Area
	{
		public InstrumentMenuItem() : base(
			ResourceStrings.GetString2(15858),
			ResourceStrings.GetString2(15931))
		{
		}
	}

	internal class UserMenuItem : Area
	{
		public UserMenuItem() : base(
			ResourceStrings.GetString2(15948),
			ResourceStrings.GetString2(15981))
		{
		}
	}

	internal class RoleMenuItem : Area
	{
		public RoleMenuItem() : base(
			ResourceStrings.GetString2(15948),
			ResourceStrings.GetString2(15992))
		{
		}
	}

	internal class ReportMenuItem : Area
	{
		public ReportMenuItem() : base(
			ResourceStrings.GetString2(16023),
			ResourceStrings.GetString2(16034))
		{
		}
	}

	internal class AuditMenuItem : Area
	{
		public AuditMenuItem() : base(
			ResourceStrings.GetString2(16057),
			ResourceStrings.GetString2(16078))
		{
		}
	}

	internal class BackupMenuItem : Area
	{
		public BackupMenuItem() : base(
			ResourceStrings.GetString2(16057),
			ResourceStrings.GetString2(16091))
		{
		}
	}
}

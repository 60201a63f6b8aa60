/*
 * Shows and updates one DevExpress wait form for the whole process, through a single static
 * SplashScreenManager. ShowSplashForm and ShowSplashControl either keep the visible form and only
 * change its fade flags, or close any earlier form and build a new manager tied to a Form or a
 * UserControl. Both then send the caption and description. Every other method forwards a command
 * only while the form is visible, so calls made before a show or after CloseSplash do nothing. The
 * expected order is show, then any updates, then close.
 */
using DevExpress.XtraSplashScreen;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace App.Billing
{
	internal class SplashHelper
    {
        /// <summary>
        /// Holds the single shared manager, which each non-refresh show replaces. Closing never
        /// sets it back to null, so afterwards it still holds the old manager with
        /// IsSplashFormVisible false.
        /// </summary>
        private static SplashScreenManager splashManager;

        /// <summary>
        /// Reads false before any manager has been created.
        /// </summary>
        public static bool IsSplashVisible => SplashHelper.splashManager?.IsSplashFormVisible ?? false;

        public static void ShowSplashForm(Form parent,
            bool useFadeIn = true,
            bool useFadeOut = true,
            string message = "Please Wait",
            string tag = null,
            bool useDarkSkin = false,
            bool refreshIfOpen=false,ParentFormState parentFormState= ParentFormState.Locked)
        {
            // The refresh path needs refreshIfOpen, a visible form and non-null Properties. On
            // this path useDarkSkin and parentFormState are ignored, and the open form keeps its
            // existing type.
            if(refreshIfOpen && SplashHelper.splashManager is { IsSplashFormVisible: true } && SplashHelper.splashManager.Properties != null)
            {
                SplashHelper.splashManager.Properties.UseFadeInEffect = useFadeIn;
                SplashHelper.splashManager.Properties.UseFadeOutEffect = useFadeOut;
            }
            else
            {
                // Closes the current form before the field is overwritten, so the old wait form is
                // not left on screen with nothing pointing to it.
                SplashHelper.CloseSplash();
                // The dark skin selects ProgressWaitForm2. The form uses the default start
                // position with a (0,0) point, and by default it locks the parent.
                SplashHelper.splashManager = new SplashScreenManager(
                    useDarkSkin ? typeof(ProgressWaitForm2) : typeof(ProgressWaitForm),
                    SplashFormStartPosition.Default, new Point(0, 0),
                    new SplashFormProperties(parent, useFadeIn, useFadeOut, true),
                    parentFormState);
                SplashHelper.splashManager.ShowWaitForm();
            }

            // Runs on both paths, so a refresh still updates the caption and description text. The
            // tag may be null.
            if (SplashHelper.splashManager is { IsSplashFormVisible: true })
            {
                SplashHelper.splashManager.SendCommand(ProgressWaitForm.WaitFormCommand.Caption, message);
                SplashHelper.splashManager.SendCommand(ProgressWaitForm.WaitFormCommand.Description, tag);
            }
        }

        /// <summary>
        /// Works like ShowSplashForm, but binds the manager to a UserControl through
        /// ParentType.UserControl and takes no parent-state option.
        /// </summary>
        public static void ShowSplashControl(UserControl parent,
            bool useFadeIn = true,
            bool useFadeOut = true,
            string message = "Please Wait",
            string tag = null,
            bool useDarkSkin = false,
            bool refreshIfOpen = false)
        {
            if (refreshIfOpen && SplashHelper.splashManager is { IsSplashFormVisible: true } && SplashHelper.splashManager.Properties != null)
            {
                SplashHelper.splashManager.Properties.UseFadeInEffect = useFadeIn;
                SplashHelper.splashManager.Properties.UseFadeOutEffect = useFadeOut;
            }
            else
            {
                SplashHelper.CloseSplash();
                Type typeSplash = useDarkSkin ? typeof(ProgressWaitForm2) : typeof(ProgressWaitForm);
                SplashHelper.splashManager = new SplashScreenManager(parent, typeSplash, useFadeIn, useFadeOut, ParentType.UserControl);
                SplashHelper.splashManager.ShowWaitForm();
            }

            if (SplashHelper.splashManager is { IsSplashFormVisible: true })
            {
                SplashHelper.splashManager.SendCommand(ProgressWaitForm.WaitFormCommand.Caption, message);
                SplashHelper.splashManager.SendCommand(ProgressWaitForm.WaitFormCommand.Description, tag);
            }
        }

        /// <summary>
        /// Does nothing when nothing has been shown or the form is already hidden. The useFadeOut
        /// argument overrides the fade-out flag chosen at show time.
        /// </summary>
        public static void CloseSplash(bool useFadeOut = true)
        {
            if (SplashHelper.splashManager == null)
            {
                return;
            }

            if(SplashHelper.splashManager.IsSplashFormVisible && SplashHelper.splashManager.Properties != null)
            {
                SplashHelper.splashManager.Properties.UseFadeOutEffect = useFadeOut;
                SplashHelper.splashManager.CloseWaitForm();
            }
        }

        /// <summary>
        /// General pass-through for commands that the helpers below do not wrap.
        /// </summary>
        public static void SendCommand(Enum command, object arg)
        {
            if (SplashHelper.splashManager is { IsSplashFormVisible: true })
            {
                SplashHelper.splashManager.SendCommand(command, arg);
            }
        }

        public static void SetDescription(string tag)
        {
            if (SplashHelper.splashManager is { IsSplashFormVisible: true })
            {
                SplashHelper.splashManager.SendCommand(ProgressWaitForm.WaitFormCommand.Description, tag);
            }
        }

        public static void SetProgress(int value)
        {
            if (SplashHelper.splashManager is { IsSplashFormVisible: true })
            {
                SplashHelper.splashManager.SendCommand(ProgressWaitForm.WaitFormCommand.Percent, value);
            }
        }

        /// <summary>
        /// The minimum goes out with the StepSize command, and the maximum with SetMaximum.
        /// </summary>
        public static void SetProgressRange(int minimum, int maximum)
        {
            if (SplashHelper.splashManager is { IsSplashFormVisible: true })
            {
                SplashHelper.splashManager.SendCommand(ProgressWaitForm.WaitFormCommand.StepSize, minimum);
                SplashHelper.splashManager.SendCommand(ProgressWaitForm.WaitFormCommand.SetMaximum, maximum);
            }
        }

        /// <summary>
        /// Sends PerformStep with a null argument.
        /// </summary>
        public static void ResetSplash()
        {
            if (SplashHelper.splashManager is { IsSplashFormVisible: true })
            {
                SplashHelper.splashManager.SendCommand(ProgressWaitForm.WaitFormCommand.PerformStep, null);
            }
        }
    }
}

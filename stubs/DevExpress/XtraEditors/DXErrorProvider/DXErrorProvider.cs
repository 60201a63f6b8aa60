// Stand-in for DevExpress.XtraEditors.DXErrorProvider (DevExpress not served): the error provider is the Windows Forms
// ErrorProvider (an icon with the error text beside the control); the validation provider places such icons.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }

    public class DXErrorProvider : ErrorProvider
    {
        public DXErrorProvider() { }
        public DXErrorProvider(IContainer container) : base(container) { }
    }

    /// <summary>Shows validation errors as error icons beside the validated controls.</summary>
    public class DXValidationProvider : Component, ISupportInitialize
    {
        private readonly ErrorProvider icons = new ErrorProvider();
        public DXValidationProvider() { }
        public DXValidationProvider(IContainer container) : this() { container?.Add(this); }
        public void SetIconAlignment(Control control, ErrorIconAlignment alignment) => icons.SetIconAlignment(control, alignment);
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
        protected override void Dispose(bool disposing) { if (disposing) icons.Dispose(); base.Dispose(disposing); }
    }
}

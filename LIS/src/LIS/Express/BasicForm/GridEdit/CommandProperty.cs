namespace LIS.Express.BasicForm.GridEdit
{
    /// <summary>
    /// The tag of a grid toolbar command: its name, by which GridEditor2 enables or disables the command.
    /// </summary>
    internal class CommandProperty
    {
        public string Value { get; set; }
    }
}

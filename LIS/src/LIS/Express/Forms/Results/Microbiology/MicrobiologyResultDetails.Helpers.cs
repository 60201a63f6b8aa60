namespace LIS.Express.Forms.Results.Microbiology
{
    public partial class MicrobiologyResultDetails
    {
    }
}

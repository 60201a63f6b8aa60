/*
 * Declares a report settings contract made of paired getters and setters for text fields such as
 * header, footer, author and paths, plus page count, landscape, template and validity checks.
 */
namespace App.Billing;

internal interface IReportSettings
{
    string GetTitle();
    void SetTitle(string name);
    void SetFooter(string value);
    void SetHeader(string value);
    void SetSubtitle(string value);
    void SetAuthor(string value);
    /// <summary>
    /// There is no matching getter here, as with SetLandscape and SetTemplateName.
    /// </summary>
    void SetShowPageNumbers(bool show);
    void SetFilePath(string value);
    void SetOutputFolder(string value);
    void SetUserName(string value);
    void SetCompany(string value);
    void SetNote(string value);
    void SetLabel(string value);
    void SetCategory(string value);
    void SetDescription(string value);
    string GetHeader();
    string GetSubtitle();
    string GetAuthor();
    string GetFilePath();
    string GetOutputFolder();
    string GetUserName();
    string GetCompany();
    string GetNote();
    string GetLabel();
    string GetCategory();
    string GetDescription();
    string GetFooter();
    /// <summary>
    /// Both IsValid and HasChanges report state without changing it, as far as the signatures show.
    /// </summary>
    bool IsValid();
    void SetTemplateName(string name);
    void Reset();
    int GetPageCount();
    bool HasChanges();
    /// <summary>
    /// Pairs with GetPageCount; the count is a plain int with no range given here.
    /// </summary>
    void SetPageCount(int count);
    void SetLandscape(bool landscape);
}

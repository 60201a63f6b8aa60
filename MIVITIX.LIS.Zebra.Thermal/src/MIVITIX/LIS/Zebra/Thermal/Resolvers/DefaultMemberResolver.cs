/*
 * Lists the readable public instance properties of a type and gives each one a display name. The
 * name is the DisplayName attribute text when it is set, otherwise the property name with a space
 * before each capital letter.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;

namespace MIVITIX.LIS.Zebra.Thermal.Resolvers
{
  public class DefaultMemberResolver : IMemberResolver
  {
    public DefaultMemberResolver()
    { }

    public System.Collections.Generic.IEnumerable<PropertyInfo> Resolve(Type type)
    {
      if(type == null)
      {
        throw new ArgumentNullException(nameof(type));
      }
      // Write-only properties are dropped because they have no getter.
      var members = 
        type.GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(prop =>
          prop.GetMethod != null);

      return members;
    }

    public string ResolveMemberName(PropertyInfo property)
    {
      if(property == null)
      {
        // A null property yields an empty name rather than an exception.
        return string.Empty;
      }
      var customAttribute = property
        .GetCustomAttribute<DisplayNameAttribute>(true);
      if(customAttribute == null ||
        string.IsNullOrEmpty(customAttribute.DisplayName))
      { return SpacifySentence(property.Name); }
      
      return customAttribute.DisplayName;
    }
    /// <summary>
    /// For "PatientName", each capital gets a space inserted before it, giving " Patient Name".
    /// Consecutive capitals are split too, so "ID" becomes " I D".
    /// </summary>
    private static string SpacifySentence(String s)
    {
      StringBuilder sb = new StringBuilder();
      var iOffset = 0;
      for (int i = 0; i < s.Length; i++)
      {
        sb.Append(s[i]);
        if (Char.IsUpper(s[i]))
        {
          sb.Insert((i + iOffset), ' ');
          iOffset++;
        }
      }
      // An empty trim-character array makes TrimStart remove leading whitespace, which strips the
      // space inserted before an initial capital.
      return sb.ToString().TrimStart(new char[] { });
    }
  }
}

// Stand-in for DevExpress.XtraEditors.Registrator (DevExpress not served): the registry of editors by name. An editor
// whose name is registered creates the registered settings object (RepositoryItem) as its Properties.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.XtraEditors.Registrator
{
    /// <summary>Names the static method that registers a custom editor.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class UserRepositoryItemAttribute : Attribute
    {
        public UserRepositoryItemAttribute(string registerMethodName) { RegisterMethodName = registerMethodName; }
        public string RegisterMethodName { get; }
    }

    public class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, object painter, bool designTimeVisible, Image image, Type accessibleType)
        {
            Name = name; EditorType = editorType; PropertiesType = propertiesType;
        }
        public string Name { get; }
        public Type EditorType { get; }
        public Type PropertiesType { get; }
    }

    public class EditorClassInfoCollection : List<EditorClassInfo>
    {
        /// <summary>Adds the editor, replacing one registered under the same name.</summary>
        public new void Add(EditorClassInfo info) { lock (this) { RemoveAll(i => i.Name == info.Name); base.Add(info); } }
        public EditorClassInfo this[string name] { get { lock (this) return Find(i => i.Name == name); } }
    }

    public class EditorRegistrationInfo
    {
        public static EditorRegistrationInfo Default { get; } = new EditorRegistrationInfo();
        public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();

        /// <summary>A new settings object of the editor registered under the name (null: none registered).</summary>
        internal Repository.RepositoryItem CreateRepositoryItem(string editorName)
        {
            var info = Editors[editorName];
            return info == null ? null : (Repository.RepositoryItem)Activator.CreateInstance(info.PropertiesType);
        }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    /// <summary>Named when a text editor is registered; the hosted TextBox draws the text.</summary>
    public class TextEditPainter { }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>Named when a text editor is registered.</summary>
    public class TextEditViewInfo { }
}

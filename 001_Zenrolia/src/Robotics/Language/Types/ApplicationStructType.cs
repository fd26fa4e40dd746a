using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Linq;

using Zenrolia.Robotics.Language.Values;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Collections;
using Zenrolia.Collections;

namespace Zenrolia.Robotics.Language.Types
{
  /// <summary>
  /// Struct type whose fields mirror the public global data of another application and follow its
  /// database changes.
  /// </summary>
  [Serializable]
  public sealed class ApplicationStructType : StructType
  {
    readonly VALApplication m_owner;
    readonly string m_path; // path of the application as seen from m_owner.

    /// <summary>
    /// Weak, so this type does not keep the target application alive; the application is looked up
    /// again once it has been collected.
    /// </summary>
    WeakReference m_refApplication;
    public string path { get => m_path; }
    public VALApplication application
    {
      get
      {
        if (m_refApplication?.Target == null)
        {
          VALApplication app = null;
          if (m_owner != null)
          {
            // The path is resolved relative to the owner's path before lookup.
            var fullPath = VALLanguageHelper.getLogicalFullPath(m_owner.path, m_path);
            m_owner.applicationFactory.TryGetApplication(fullPath, out app, true);
          }
          // Goes through the setter so the change handlers move to the newly found application, or
          // are dropped when none is found.
          application = app;
        }
        return (VALApplication)m_refApplication?.Target;
      }
      private set
      {
        // Handlers are replaced only when the target changes, which avoids subscribing twice to
        // the same database.
        if (m_refApplication == null || m_refApplication.Target != (object)value)
        {
          // Must run before the reference is replaced, since it unsubscribes from the application
          // held so far.
          destroyUpdateNotifier();
          m_refApplication = new WeakReference(value);
          setupUpdateNotifier();
        }
      }
    }

    public ApplicationStructType(string name, VALApplication owner, string path)
      : base(owner, name)
    {
      if (owner == null) { throw new ArgumentNullException(nameof(owner)); ; }
      if (path == null) { throw new ArgumentNullException(nameof(path)); ; }

      m_owner = owner;
      m_path = path;
    }

    // Used by the deserialization tools. Do not use (only here to force the code to call the deserialization constructor
    public ApplicationStructType(string name, string path)
      : base(name)
    {
      if (path == null) { throw new ArgumentNullException(nameof(path)); ; }
      m_path = path;
    }

    private void UpdateField(object sender, NotifyCollectionItemChangedEventArgs e)
    {
      var type = e.PropertyName;
      switch (type)
      {
        case nameof(GlobalData.name):
          {
            var value = (GlobalData)e.item;
            var oldName = (string)((PropertyChanged2EventArgs)e.information).oldValue;
            // A private item has no field, so a rename only matters for public data that already
            // has a field under its old name.
            if (value.access == Access.PUBLIC && this.fields.Contains(oldName))
            {
              this.fields[oldName].name = value.name;
            }
            break;
          }
        case nameof(GlobalData.access):
          {
            var value = (GlobalData)e.item;
            switch (value.access)
            {
              case Access.PUBLIC:
                {
                  // Switching to public adds a field; switching to private removes it by its
                  // current name.
                  addTypeField(new[] { value });
                  break;
                }
              case Access.PRIVATE:
                {
                  this.fields.Remove(value.name);
                  break;
                }
              default:
                {
                  throw new NotSupportedException("Unexpected value for Acccess: " + value.access);
                }
            }
            break;
          }
        default:
          {
            // do nothing
            break;
          }
      }
    }

    private void UpdateField(object sender, NotifyCollectionChangedEventArgs e)
    {
      switch (e.Action)
      {
        case NotifyCollectionChangedAction.Reset:
          {
            // A reset rebuilds the field list from the whole database.
            fields.Clear();
            this.addTypeField((Database)sender);
            break;
          }
        case NotifyCollectionChangedAction.Add:
          {
            addTypeField(e.NewItems.Cast<GlobalData>());
            break;
          }
        case NotifyCollectionChangedAction.Remove:
          {
            remTypeField(e.OldItems.Cast<GlobalData>());
            break;
          }
        case NotifyCollectionChangedAction.Replace:
          {
            // Replace is handled as remove of the old items then add of the new ones, in that
            // order, so a same-name replacement does not collide.
            remTypeField(e.OldItems.Cast<GlobalData>());
            addTypeField(e.NewItems.Cast<GlobalData>());
            break;
          }
      }
    }

    /// <summary>
    /// Empty list when there is no application or no database.
    /// </summary>
    private static List<TypeField> computeTypeFields(VALApplication a)
    {
      if (a != null)
      {
        if (a.database != null)
        {
          return computeTypeFields(a.database).ToList();
        }
      }
      return new List<TypeField>();
    }

    private static IEnumerable<TypeField> computeTypeFields(IEnumerable<GlobalData> data)
    {
      return data.Where(f => f.access == Access.PUBLIC).Select(c => TypeFieldBuilder.createField(c));
    }

    void addTypeField(IEnumerable<GlobalData> data)
    {
      // Skipped while fields have not yet been built; createFields will compute them from the
      // database later.
      if (fieldsCore != null)
      {
        foreach (var field in computeTypeFields(data))
        {
          fields.Add(field);
        }
      }
    }

    void remTypeField(IEnumerable<GlobalData> data)
    {
      if (fieldsCore != null)
        foreach (var field in data.Where(d => d.access == Access.PUBLIC))
        {
          fields.Remove(field.name);
        }
    }

    void setupUpdateNotifier()
    {
      var app = m_refApplication?.Target as VALApplication;
      if (app != null)
      {
        if (app.database != null)
        {
          app.database.itemChanged += UpdateField;
          app.database.CollectionChanged += UpdateField;
        }
      }
    }

    void destroyUpdateNotifier()
    {
      var app = m_refApplication?.Target as VALApplication;
      if (app != null)
      {
        if (app.database != null)
        {
          app.database.itemChanged -= UpdateField;
          app.database.CollectionChanged -= UpdateField;
        }
      }
    }

    public override Value CreateValue()
    {
      // Each public datum's collection is cloned, so the new value never shares storage with the
      // application's database; keys use the database's own name comparer.
      var collections = application.database
        .Where(d => d.access == Access.PUBLIC)
        .ToDictionary(d => d.name, d => d.collection.Clone(), application.database.Comparer);
      return new VALStructure(this, collections);
    }

    public override Field createField(TypeField field)
    {
      // Throws if the database has no datum with this field name.
      var collection = application.database[field.name].collection.Clone();
      return field.createField(collection);
    }

    protected override TypeFieldCollection createFields()
    {
      var app = application;
      if (app == null)
      {
        return new TypeFieldCollection(this);
      }
      return new TypeFieldCollection(this, computeTypeFields(app));
    }

    /// <summary>
    /// Maps a global datum to the field kind matching its collection; the visit fills result for
    /// the datum in current.
    /// </summary>
    sealed class TypeFieldBuilder : ICollectionVisitor
    {
      [NonSerialized]
      TypeField result;

      [NonSerialized]
      GlobalData current;

      /// <summary>
      /// One shared instance whose result and current are overwritten per call, so createField is
      /// not reentrant or thread-safe.
      /// </summary>
      [NonSerialized]
      static TypeFieldBuilder singleton;

      TypeFieldBuilder() { }

      public static TypeField createField(GlobalData dataField)
      {
        if (singleton == null)
        {
          singleton = new TypeFieldBuilder();
        }
        singleton.current = dataField;
        dataField.collection.accept(singleton);
        var ret = singleton.result;
        // Cleared so the shared instance holds no references between calls.
        singleton.result = null;
        singleton.current = null;
        return ret;
      }

      void ICollectionVisitor.Visit(ArrayCollection array)
      {
        result = new ArrayTypeField(current.name, array.type, current.access, array.dimensions.ToArray());
      }

      void ICollectionVisitor.Visit(GeometricArrayCollection array)
      {
        result = new ArrayTypeField(current.name, array.type, current.access, array.dimensions.ToArray());
      }

      void ICollectionVisitor.Visit(HashtableCollection hashtable)
      {
        result = new HashtableTypeField(current.name, hashtable.type, current.access);
      }

      void ICollectionVisitor.Visit(GeometricHashtableCollection hashtable)
      {
        result = new HashtableTypeField(current.name, hashtable.type, current.access);
      }

      void ICollectionVisitor.Visit(UnresolvedCollection col)
      {
        // Unresolved collections give a field without access information.
        result = new UnresolvedTypeField(current.name, col.type);
      }
    }
  }
}

/*
 * Base of all language values: it keeps a fixed type, a set-once identifier and a modified flag,
 * and raises property changes and a destroyed event. Any property change other than IsModified or
 * Identifier marks the value modified unless StopModified is true, which Deserialize sets around
 * Load. Saving for export clears the flag. Destroy notifies subscribers once and then drops them,
 * while disposal only records IsDisposed.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;
using Zenrolia.ComponentModel;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language.Values;

[Serializable]
[DebuggerDisplay("Name = {m_identifier.Name}, Type = {type.Name}")]
public abstract class Value : NotifyPropertyChangedObject, IDestroyable, ICloneable, IDisposable
{
    /// <summary>
    /// Handlers are excluded from serialization.
    /// </summary>
    [NonSerialized]
    private EventHandler __destroyed;

    private readonly RoboticsType m_type;

    private bool m_modified;

    private IIdentifier m_identifier;

    public event EventHandler destroyed
    {
        add
        {
            __destroyed += value;
        }
        remove
        {
            if (__destroyed != null)
            {
                __destroyed -= value;
            }
        }
    }

    public bool IsDestroyed { get; private set; }

    internal virtual bool StopModified { get; set; }

    public bool IsModified
    {
        get
        {
            return m_modified;
        }
        internal set
        {
            bool flag = m_modified;
            bool flag2 = value;
            // Notifies only on a real change, so setting the same value again is silent.
            if (flag != flag2)
            {
                m_modified = value;
                PropertyHelper.RaisePropertyChanged(this, () => IsModified);
            }
        }
    }

    public RoboticsType Type => m_type;

    public IIdentifier Identifier
    {
        get
        {
            return m_identifier;
        }
        internal set
        {
            // An identifier can be set once; replacing a non-null one with another throws, but
            // setting null first and then a new one is allowed.
            if (m_identifier != null && value != null)
            {
                throw new NotSupportedException(Strings.Get(17688));
            }
            m_identifier = value;
            PropertyHelper.RaisePropertyChanged(this, () => Identifier);
        }
    }

    public bool IsDisposed { get; private set; }

    //
    // 摘要:
    //     Raises the System.ComponentModel.NotifyPropertyChanged.PropertyChanged event.
    //
    // 参数:
    //   e:
    //     The event arguments for the System.ComponentModel.NotifyPropertyChanged.PropertyChanged
    //     event.
    protected override void OnPropertyChanged(PropertyChangedEventArgs e)
    {
        // While StopModified is true, only IsModified notifications are swallowed; other changes
        // still reach listeners.
        if (!StopModified || e.PropertyName != PropertyHelper.ExtractPropertyName(() => IsModified))
        {
            base.OnPropertyChanged(e);
        }

        // Setting IsModified here raises its own change, which re-enters this method but stops at
        // this check, so there is no loop; Identifier changes never mark the value modified.
        if (!StopModified
            && e.PropertyName != PropertyHelper.ExtractPropertyName(() => IsModified)
            && e.PropertyName != PropertyHelper.ExtractPropertyName(() => Identifier))
        {
           IsModified = true;
        }
    }

    //
    // 摘要:
    //     Sets the Zenrolia.Robotics.Language.Values.Value.IsModified to false.
    //
    // 参数:
    //   context:
    //     Information about the data serializer.
    public virtual void Save(DataSerializationContext context)
    {
        // A plain save leaves IsModified as it is.
        if (context.reason == DataSerializationReason.EXPORT)
        {
            IsModified = false;
        }
    }

    //
    // 摘要:
    //     Deserialize a value from serialized information.
    //
    // 参数:
    //   context:
    //     Information about the data deserializer.
    public void Deserialize(DataDeserializationContext context)
    {
        this.StopModified = true;
        // StopModified is reset afterwards even if Load throws.
        try
        {
            Load(context);
        }
        finally
        {
            this.StopModified = false;
        }
    }

    //
    // 摘要:
    //     Deserialize a value from serialized information.
    //
    // 参数:
    //   context:
    //     Information about the data deserializer.
    protected abstract void Load(DataDeserializationContext context);

    protected Value(RoboticsType type)
    {
        m_type = type;
    }

    ~Value()
    {
        // The finalizer passes false; Dispose() passes true and suppresses finalization.
        Dispose(false);
    }

    public void Dispose()
    {
        Dispose(xDisposing: true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool xDisposing)
    {
        IsDisposed = true;
    }

    public void Destroy()
    {
        IsDestroyed = true;
        OnDestroyed();
        // Clearing handlers after raising means a second Destroy notifies only handlers added
        // since.
        __destroyed = null;
    }

    protected virtual void OnDestroyed()
    {
        EventHandler eventHandler = this.__destroyed;
        if (eventHandler != null)
        {
            eventHandler(this, EventArgs.Empty);
        }
    }

    public abstract Value Clone();

    //
    // 参数:
    //   visitor:
    //     The visitor that should visit this value.
    public abstract void Accept(IValueVisitor visitor);

    object ICloneable.Clone()
    {
        return Clone();
    }
}

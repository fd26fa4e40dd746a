namespace Zenrolia.Robotics.Language.Types
{
  /// <summary>
  /// Routes the category callbacks of the typed visitor interfaces down to one Visit per concrete
  /// type; unmatched subtypes are silently ignored.
  /// </summary>
  public abstract class AllTypeVisitor : ITypeVisitor, ISimpleTypeVisitor, IIoTypeVisitor, IGeometricTypeVisitor
  {
    // Simple
    public virtual void Visit(UnresolvedType type)
    {
      DefaultVisit(type);
    }
    public virtual void Visit(NumType type)
    {
      DefaultVisit(type);
    }
    public virtual void Visit(StringType type)
    {
      DefaultVisit(type);
    }
    public virtual void Visit(BooleanType type)
    {
      DefaultVisit(type);
    }
    public virtual void Visit(ScreenType type)
    {
      DefaultVisit(type);
    }

    // Geometric
    public virtual void Visit(TrsfType type)
    {
      DefaultVisit(type);
    }
    public virtual void Visit(FrameType type)
    {
      DefaultVisit(type);
    }
    public virtual void Visit(AnthroPointType type)
    {
      DefaultVisit(type);
    }
    public virtual void Visit(ScaraPointType type)
    {
      DefaultVisit(type);
    }

    // Mechanical description
    public virtual void Visit(MDescV0Type type)
    {
      DefaultVisit(type);
    }
    public virtual void Visit(MDescV1Type type)
    {
      DefaultVisit(type);
    }

    // I/O
    public virtual void Visit(AioV0Type type)
    {
      DefaultVisit(type);
    }
    public virtual void Visit(DioV0Type type)
    {
      DefaultVisit(type);
    }
    public virtual void Visit(SioV0Type type)
    {
      DefaultVisit(type);
    }
    public virtual void Visit(AioV1Type type)
    {
      DefaultVisit(type);
    }
    public virtual void Visit(DioV1Type type)
    {
      DefaultVisit(type);
    }
    public virtual void Visit(SioV1Type type)
    {
      DefaultVisit(type);
    }

    // Structures
    public virtual void Visit(StructType type)
    {
      DefaultVisit(type);
    }

    // Tool
    public virtual void Visit(ToolV0Type type)
    {
      DefaultVisit(type);
    }
    public virtual void Visit(ToolV1Type type)
    {
      DefaultVisit(type);
    }

    // Configuration and joints
    public virtual void Visit(AnthroConfigType type)
    {
      DefaultVisit(type);
    }
    public virtual void Visit(ScaraConfigType type)
    {
      DefaultVisit(type);
    }
    public virtual void Visit(AnthroJointType type)
    {
      DefaultVisit(type);
    }
    public virtual void Visit(ScaraJointType type)
    {
      DefaultVisit(type);
    }
    public virtual void Visit(Anthro5JointType type)
    {
      DefaultVisit(type);
    }

    public virtual void DefaultVisit(RoboticsType type)
    {
      // Default: Do nothing;
    }

    /// <summary>
    /// Only ScreenType is recognised here; any other type arriving through this entry reaches no
    /// Visit and no DefaultVisit.
    /// </summary>
    void ITypeVisitor.Visit(RoboticsType type)
    {
      var screen = type as ScreenType;
      if (screen != null)
      {
        Visit(screen);
      }
    }

    void ITypeVisitor.Visit(SystemStructType type)
    {
      // MDescV1Type is tested before MDescV0Type; if one derives from the other, swapping the
      // order would send the derived type to the wrong overload.
      if (type is TrsfType)
      {
        Visit((TrsfType)type);
      }
      else if (type is MDescV1Type)
      {
        Visit((MDescV1Type)type);
      }
      else if (type is MDescV0Type)
      {
        Visit((MDescV0Type)type);
      }
      else if (type is JointType)
      {
        // Joint is tested before config, so a type that is both is visited only as a joint.
        visitConfig((JointType)type);
      }
      else if (type is ConfigType)
      {
        visitConfig((ConfigType)type);
      }
    }

    /// <summary>
    /// Enum types get no callback, not even DefaultVisit.
    /// </summary>
    void ITypeVisitor.Visit(EnumType type)
    {
      // Default implementation
    }

    void ITypeVisitor.Visit(GeometricType type)
    {
      // Re-dispatches through the geometric interface so the type itself picks the PointType or
      // ToolType branch.
      type.Accept((IGeometricTypeVisitor)this);
    }

    void ITypeVisitor.Visit(IoType type)
    {
      type.Accept((IIoTypeVisitor)this);
    }

    void ITypeVisitor.Visit(SimpleType type)
    {
      type.Accept((ISimpleTypeVisitor)this);
    }

    private void visitConfig(ConfigType type)
    {
      if (type is AnthroConfigType)
      {
        Visit((AnthroConfigType)type);
      }
      else if (type is ScaraConfigType)
      {
        Visit((ScaraConfigType)type);
      }
    }

    private void visitConfig(JointType type)
    {
      if (type is AnthroJointType)
      {
        Visit((AnthroJointType)type);
      }
      else if (type is ScaraJointType)
      {
        Visit((ScaraJointType)type);
      }

      // Separate if, not else-if: a type that is both an AnthroJointType and an Anthro5JointType
      // is visited twice, and the second result wins in the generic helper.
      if (type is Anthro5JointType)
      {
        Visit((Anthro5JointType)type);
      }
    }

    void ISimpleTypeVisitor.Visit(EnumType type)
    {
    }

    void IIoTypeVisitor.Visit(IoV0Type type)
    {
      if (type is AioV0Type)
      {
        Visit((AioV0Type)type);
      }
      else if (type is DioV0Type)
      {
        Visit((DioV0Type)type);
      }

      // Separate if, so a serial type that also matches the analog or digital test gets a second
      // visit whose result overwrites the first.
      if (type is SioV0Type)
      {
        Visit((SioV0Type)type);
      }
    }

    void IIoTypeVisitor.Visit(IoV1Type type)
    {
      if (type is AioV1Type)
      {
        Visit((AioV1Type)type);
      }
      else if (type is DioV1Type)
      {
        Visit((DioV1Type)type);
      }

      // Same double-visit rule as for the V0 serial type.
      if (type is SioV1Type)
      {
        Visit((SioV1Type)type);
      }
    }

    void IGeometricTypeVisitor.Visit(PointType type)
    {
      if (type is AnthroPointType)
      {
        Visit((AnthroPointType)type);
      }
      else if (type is ScaraPointType)
      {
        Visit((ScaraPointType)type);
      }
    }

    void IGeometricTypeVisitor.Visit(ToolType type)
    {
      if (type is ToolV0Type)
      {
        Visit((ToolV0Type)type);
      }
      else if (type is ToolV1Type)
      {
        Visit((ToolV1Type)type);
      }
    }
  }

  /// <summary>
  /// Bridges the void visitor to AllTypeVisitor&lt;T&gt;: each override forwards to the parent and
  /// keeps its return value as Result.
  /// </summary>
  internal class AllTypeVisitorHelper<T> : AllTypeVisitor
  {
    private readonly AllTypeVisitor<T> m_parentVisitor;
    private T m_result;

    /// <summary>
    /// Holds the last value set; when several Visit calls happen for one type, the latest one wins.
    /// </summary>
    public T Result { get => m_result; private set => m_result = value; }
    private AllTypeVisitor<T> ParentVisitor { get => m_parentVisitor; }

    public AllTypeVisitorHelper(AllTypeVisitor<T> parentVisitor)
    {
      m_parentVisitor = parentVisitor;
    }

    // Simple
    override public void Visit(UnresolvedType type)
    {
      Result = ParentVisitor.Visit(type);
    }
    override public void Visit(NumType type)
    {
      Result = ParentVisitor.Visit(type);
    }
    override public void Visit(StringType type)
    {
      Result = ParentVisitor.Visit(type);
    }
    override public void Visit(BooleanType type)
    {
      Result = ParentVisitor.Visit(type);
    }
    override public void Visit(ScreenType type)
    {
      Result = ParentVisitor.Visit(type);
    }

    // Geometric
    override public void Visit(TrsfType type)
    {
      Result = ParentVisitor.Visit(type);
    }
    override public void Visit(FrameType type)
    {
      Result = ParentVisitor.Visit(type);
    }
    override public void Visit(AnthroPointType type)
    {
      Result = ParentVisitor.Visit(type);
    }
    override public void Visit(ScaraPointType type)
    {
      Result = ParentVisitor.Visit(type);
    }

    // Mechanical description
    override public void Visit(MDescV0Type type)
    {
      Result = ParentVisitor.Visit(type);
    }
    override public void Visit(MDescV1Type type)
    {
      Result = ParentVisitor.Visit(type);
    }

    // I/O
    override public void Visit(AioV0Type type)
    {
      Result = ParentVisitor.Visit(type);
    }
    override public void Visit(DioV0Type type)
    {
      Result = ParentVisitor.Visit(type);
    }
    override public void Visit(SioV0Type type)
    {
      Result = ParentVisitor.Visit(type);
    }
    override public void Visit(AioV1Type type)
    {
      Result = ParentVisitor.Visit(type);
    }
    override public void Visit(DioV1Type type)
    {
      Result = ParentVisitor.Visit(type);
    }
    override public void Visit(SioV1Type type)
    {
      Result = ParentVisitor.Visit(type);
    }

    // Structures
    override public void Visit(StructType type)
    {
      Result = ParentVisitor.Visit(type);
    }

    // Tool
    override public void Visit(ToolV0Type type)
    {
      Result = ParentVisitor.Visit(type);
    }
    override public void Visit(ToolV1Type type)
    {
      Result = ParentVisitor.Visit(type);
    }

    // Configuration and joints
    override public void Visit(AnthroConfigType type)
    {
      Result = ParentVisitor.Visit(type);
    }
    override public void Visit(ScaraConfigType type)
    {
      Result = ParentVisitor.Visit(type);
    }
    override public void Visit(AnthroJointType type)
    {
      Result = ParentVisitor.Visit(type);
    }
    override public void Visit(ScaraJointType type)
    {
      Result = ParentVisitor.Visit(type);
    }
    override public void Visit(Anthro5JointType type)
    {
      Result = ParentVisitor.Visit(type);
    }
  }
}

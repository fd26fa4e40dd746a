using Zenrolia.Robotics;

namespace Zenrolia.Robotics.Language.Types
{
  /// <summary>
  /// Visitor that returns a value per concrete type; every Visit defaults to DefaultVisit, so
  /// subclasses override only the types they care about.
  /// </summary>
  public abstract class AllTypeVisitor<T>
  {
    public T Accept(RoboticsType type)
    {
      // A fresh helper per call holds the result, so nested or concurrent Accept calls on the same
      // visitor do not share state.
      var visitHelper = new AllTypeVisitorHelper<T>(this);
      type.Accept(visitHelper);
      // Stays default(T) when the dispatch reaches no typed Visit overload, for example an enum
      // type or a non-screen type routed through the generic RoboticsType entry.
      return visitHelper.Result;
    }

    public virtual T Visit(UnresolvedType type)
    {
      return DefaultVisit(type);
    }

    // Simple
    public virtual T Visit(NumType type)
    {
      return DefaultVisit(type);
    }
    public virtual T Visit(StringType type)
    {
      return DefaultVisit(type);
    }
    public virtual T Visit(BooleanType type)
    {
      return DefaultVisit(type);
    }
    public virtual T Visit(ScreenType type)
    {
      return DefaultVisit(type);
    }

    // Geometric
    public virtual T Visit(TrsfType type)
    {
      return DefaultVisit(type);
    }
    public virtual T Visit(FrameType type)
    {
      return DefaultVisit(type);
    }
    public virtual T Visit(AnthroPointType type)
    {
      return DefaultVisit(type);
    }
    public virtual T Visit(ScaraPointType type)
    {
      return DefaultVisit(type);
    }

    // Mechanical description
    public virtual T Visit(MDescV0Type type)
    {
      return DefaultVisit(type);
    }
    public virtual T Visit(MDescV1Type type)
    {
      return DefaultVisit(type);
    }

    // I/O
    public virtual T Visit(AioV0Type type)
    {
      return DefaultVisit(type);
    }
    public virtual T Visit(DioV0Type type)
    {
      return DefaultVisit(type);
    }
    public virtual T Visit(SioV0Type type)
    {
      return DefaultVisit(type);
    }
    public virtual T Visit(AioV1Type type)
    {
      return DefaultVisit(type);
    }
    public virtual T Visit(DioV1Type type)
    {
      return DefaultVisit(type);
    }
    public virtual T Visit(SioV1Type type)
    {
      return DefaultVisit(type);
    }

    // Structures
    public virtual T Visit(StructType type)
    {
      return DefaultVisit(type);
    }

    // Tool
    public virtual T Visit(ToolV0Type type)
    {
      return DefaultVisit(type);
    }
    public virtual T Visit(ToolV1Type type)
    {
      return DefaultVisit(type);
    }

    // Configuration and joints
    public virtual T Visit(AnthroConfigType type)
    {
      return DefaultVisit(type);
    }
    public virtual T Visit(ScaraConfigType type)
    {
      return DefaultVisit(type);
    }
    public virtual T Visit(AnthroJointType type)
    {
      return DefaultVisit(type);
    }
    public virtual T Visit(ScaraJointType type)
    {
      return DefaultVisit(type);
    }
    public virtual T Visit(Anthro5JointType type)
    {
      return DefaultVisit(type);
    }

    /// <summary>
    /// Fallback for every unoverridden type; returns default(T), so null for reference results.
    /// </summary>
    public virtual T DefaultVisit(RoboticsType type)
    {
      return default(T);
    }
  }
}

/*
 * Defines the controller's SOAP service exceptions. The base type's parameterless form carries a
 * translated generic message. A subtype records the name of a task that was found already locked.
 * Both types keep the serialization constructor so the runtime's serialization can rebuild them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading;

using Zenrolia.Robotics.Values;

using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Soap
{
   /// <exclude />
   [Serializable]
   public class CustomSoapException : RoboticsException
   {
      /// <summary>
      /// The default text goes through TranslationManager, so the message follows its current
      /// translation.
      /// </summary>
      public CustomSoapException() : base(TranslationManager.Translate("Generic Soap Exception"))
      {
      }
      
      public CustomSoapException(string message)
         : base(message)
      {
      }

      public CustomSoapException(string message, Exception innerException)
         : base(message, innerException)
      {
      }

      /// <summary>
      /// Constructor for derived types to call when deserializing
      /// </summary>
      protected CustomSoapException(SerializationInfo info, StreamingContext context) : base(info, context)
      {
      }
   }

   [Serializable]
   public class TaskAlreadyLockedException : CustomSoapException
   {
      /// <summary>
      /// Set only by the public constructor; the deserialization constructor leaves it unassigned,
      /// so a rebuilt exception reports a null TaskName.
      /// </summary>
      readonly string m_taskName;

      public string TaskName
      {
         get { return m_taskName; }
      }

      /// <summary>
      /// The argument is kept only as the task name. The message stays the generic translated text,
      /// because this implicitly calls the parameterless base constructor.
      /// </summary>
      public TaskAlreadyLockedException(string description)
      {
         m_taskName = description;
      }

      /// <summary>
      /// Constructor for derived types to call when deserializing
      /// </summary>
      protected TaskAlreadyLockedException(SerializationInfo info, StreamingContext context)
         : base(info, context)
      {
      }
   }
}

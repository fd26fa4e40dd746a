/*
 * Lists the five serializable answers that askForFile can return, including the to-all choices and
 * cancel.
 */
using System;

namespace Zenrolia.IO
{
  [Serializable]
  public enum AskForFileResponse
  {
      YES,
      NO,
      YESTOALL,
      NOTOALL,
      CANCEL
  }
}

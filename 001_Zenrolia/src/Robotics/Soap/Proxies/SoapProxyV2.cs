using Zenrolia.Robotics.Soap.Proxies.ServerV0;
using Zenrolia.Robotics.Soap.Proxies.ServerV2;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace Zenrolia.Robotics.Soap.Proxies
{
    public class SoapProxyV2 : SoapProxyV1
    {
        #region Attribute

        private CS8ServerV2PortTypeClient _soapServerV2;

        #endregion

        #region Constructor

        public SoapProxyV2(CS8ServerV0PortTypeClient soapServerV0, int sessionId, double soapVersion) : base(soapServerV0, sessionId, soapVersion)
        {
            // build default binding parameters
            var tcpBinding = GetDefaultBinding();

            var endPoint = GenerateSoapServerV2Endpoint(soapServerV0.Endpoint.Address.ToString());

            // and instantiate soap v2 access
            _soapServerV2 = new CS8ServerV2PortTypeClient(tcpBinding, endPoint);
            // Open here so a bad address or unreachable controller fails at construction; every
            // async call below assumes this client is open and non-null until CloseServers runs.
            _soapServerV2.Open();
        }

        #endregion

        #region Method

        private static EndpointAddress GenerateSoapServerV2Endpoint(string ccUri)
        {
            // No separator is inserted; the caller's URI supplies any trailing slash.
            return new EndpointAddress(ccUri + "v2SoapServer");
        }

        #endregion

        #region Properties

        public CS8ServerV2PortTypeClient soapServerV2
        {
            get
            {
                return _soapServerV2;
            }
        }

        #endregion

        #region Closing method

        /// <summary>
        /// Closes the V2 client before the base servers, and nulls it so a second call does
        /// nothing; calls made afterwards hit a null client.
        /// </summary>
        protected override void CloseServers()
        {
            if (_soapServerV2 != null)
            {
                CloseOrAbort(_soapServerV2);
                _soapServerV2 = null;
            }

            base.CloseServers();
        }

        #endregion


        #region Async

        /// <summary>
        /// Each call is wrapped by ProtectedObservable with a label naming the method, which
        /// identifies the failing call; keep the label in step if a method is renamed.
        /// </summary>
        public IObservable<SoapTask[]> GetTasksAsync()
        {
            return ProtectedObservable(
                "Zenrolia.Robotics.Soap.Proxies.SoapProxyV2 / GetTasksAsync",
                () => _soapServerV2.getTasksAsync(SessionId),
                res => res.tasks);
        }

        /// <summary>
        /// Only the raw bytes of the returned data are exposed; decoding them is left to the
        /// caller.
        /// </summary>
        public IObservable<byte[]> GetWatchesAsync(SoapData[] data)
        {
            return ProtectedObservable(
                "Zenrolia.Robotics.Soap.Proxies.SoapProxyV2 / GetWatchesAsync",
                () => _soapServerV2.getWatchesAsync(SessionId, data),
                res => res.data.data);
        }

        public IObservable<SoapStackFrameAbstract[]> GetCallstackAsync(string name, string createdBy)
        {
            return ProtectedObservable(
                "Zenrolia.Robotics.Soap.Proxies.SoapProxyV2 / GetCallstackAsync",
                () => _soapServerV2.getCallStackAsync(SessionId, name, createdBy),
                res => res.callStack);
        }

        /// <summary>
        /// The index picks a frame within the call stack returned by GetCallstackAsync for the same
        /// task name and creator.
        /// </summary>
        public IObservable<byte[]> GetStackFrameAsync(string name, string createdBy, int index)
        {
            return ProtectedObservable(
                "Zenrolia.Robotics.Soap.Proxies.SoapProxyV2 / GetStackFrameAsync",
                () => _soapServerV2.getStackFrameAsync(SessionId, name, createdBy, index),
                res => res.data.data);
        }
        
        public IObservable<byte[]> GetAllPhysicalIosAsync()
        {
            return ProtectedObservable(
                "Zenrolia.Robotics.Soap.Proxies.SoapProxyV2 / GetAllPhysicalIosAsync",
                () => _soapServerV2.getAllPhysicalIosAsync(SessionId),
                res => res.data.data);
        }

        #endregion

        #region Async tasks

        /// <summary>
        /// Tasks are identified by name together with createdBy; both must match the values
        /// reported by GetTasksAsync.
        /// </summary>
        public IObservable<Unit> SuspendAsync(string name, string createdBy)
        {
            return ProtectedObservable(
                "Zenrolia.Robotics.Soap.Proxies.SoapProxyV2 / SuspendAsync", 
                () => _soapServerV2.taskSuspendAsync(SessionId, name, createdBy),
                res => Unit.Default);
        }

        public IObservable<Unit> ResumeAsync(string name, string createdBy)
        {
            return ProtectedObservable(
                "Zenrolia.Robotics.Soap.Proxies.SoapProxyV2 / ResumeAsync",
                () => _soapServerV2.taskResumeAsync(SessionId, name, createdBy),
                res => Unit.Default);
        }

        /// <summary>
        /// The three step methods share one server call and differ only in the step kind passed.
        /// </summary>
        public IObservable<Unit> StepIntoAsync(string name, string createdBy)
        {
            return ProtectedObservable(
                "Zenrolia.Robotics.Soap.Proxies.SoapProxyV2 / StepIntoAsync",
                () => _soapServerV2.taskStepAsync(SessionId, name, createdBy,SoapTaskStep.TASKSTEPINTO),
                res => Unit.Default);
        }

        public IObservable<Unit> StepOverAsync(string name, string createdBy)
        {
            return ProtectedObservable(
                "Zenrolia.Robotics.Soap.Proxies.SoapProxyV2 / StepOverAsync",
                () => _soapServerV2.taskStepAsync(SessionId, name, createdBy, SoapTaskStep.TASKSTEPOVER),
                res => Unit.Default);
        }

        public IObservable<Unit> StepOutAsync(string name, string createdBy)
        {
            return ProtectedObservable(
                "Zenrolia.Robotics.Soap.Proxies.SoapProxyV2 / StepOutAsync",
                () => _soapServerV2.taskStepAsync(SessionId, name, createdBy, SoapTaskStep.TASKSTEPOUT),
                res => Unit.Default);
        }

        public IObservable<Unit> KillAsync(string name, string createdBy)
        {
            return ProtectedObservable(
                "Zenrolia.Robotics.Soap.Proxies.SoapProxyV2 / KillAsync",
                () => _soapServerV2.taskKillAsync(SessionId, name, createdBy),
                res => Unit.Default);
        }

        #endregion

        #region Async Async Project
        public IObservable<Unit> SetProjectModifiedAsync(string name)
        {
            return ProtectedObservable("Zenrolia.Robotics.Soap.Proxies.SoapProxyV2 / SetProjectModifiedAsync",
                () => _soapServerV2.setProjectAsModifiedAsync(SessionId, name),
                res => Unit.Default);
        }

        #endregion

        #region Breakpoints

        public IObservable<SoapBreakpoint[]> GetBreakpointsAsync()
        {
            return ProtectedObservable(
                "Zenrolia.Robotics.Soap.Proxies.SoapProxyV2 / GetBreakpointsAsync",
                () => _soapServerV2.getBreakpointsAsync(SessionId),
                res => res.breakpoints);
        }

        /// <summary>
        /// Returns one response per breakpoint sent, taken from the server's out array.
        /// </summary>
        public IObservable<BreakpointsResponse[]> SetBreakpointsAsync(SoapBreakpoint[] breakpoints)
        {
            return ProtectedObservable(
                "Zenrolia.Robotics.Soap.Proxies.SoapProxyV2 / SetBreakpointsAsync",
                () => _soapServerV2.setBreakpointsAsync(SessionId, breakpoints),
                res => res.@out);
        }

        public IObservable<Unit> ClearAllBreakpointsAsync()
        {
            return ProtectedObservable(
                "Zenrolia.Robotics.Soap.Proxies.SoapProxyV2 / ClearAllBreakpointsAsync",
                () => _soapServerV2.clearAllBreakpointsAsync(SessionId),
                res => Unit.Default);
        }


        #endregion

        #region Ios

        /// <summary>
        /// The names and values arrays are sent as given and must line up index by index, one value
        /// per name; a null value is passed through as is.
        /// </summary>
        public IObservable<SoapPhysicalIoResponse[]> LockIoAsync(string[] names, double?[] values)
        {
            return ProtectedObservable(
                "Zenrolia.Robotics.Soap.Proxies.SoapProxyV2 / LockIoAsync",
                () => _soapServerV2.lockIosAsync(SessionId, names, values),
                res => res.@out);
        }

        /// <summary>
        /// The fixed false argument is sent for every unlock; callers cannot change it through this
        /// method.
        /// </summary>
        public IObservable<SoapPhysicalIoUnlockResponse[]> UnlockIoAsync(string[] names)
        {
            return ProtectedObservable(
                "Zenrolia.Robotics.Soap.Proxies.SoapProxyV2 / UnlockIoAsync",
                () => _soapServerV2.unlockIosAsync(SessionId, names, false),
                res => res.@out);
        }

        /// <summary>
        /// Writes a single I/O by wrapping name and value in one-element arrays; a null value is
        /// passed through as a null entry.
        /// </summary>
        public IObservable<SoapPhysicalIoResponse> WriteIoAsync(string name, double? value)
        {
            return ProtectedObservable(
                "Zenrolia.Robotics.Soap.Proxies.SoapProxyV2 / WriteIoAsync",
                () => _soapServerV2.writeIosAsync(SessionId, new []{ name }, new[] { value }),
                res => res.@out?.FirstOrDefault());
        }

        #endregion

        #region Subscribe

        /// <summary>
        /// Registers the url with the controller for events at the given interval; the session
        /// holds one subscription, and UnsubscribeToAsync takes no url.
        /// </summary>
        public IObservable<Unit> SubscribeToAsync(string url, int interval)
        {
            return ProtectedObservable(
                "Zenrolia.Robotics.Soap.Proxies.SoapProxyV2 / SubscribeToAsync",
                () => _soapServerV2.subscribeToControllerEventsAsync(SessionId, url, interval),
                res => Unit.Default);
        }

        public IObservable<Unit> UnsubscribeToAsync()
        {
            return ProtectedObservable(
                "Zenrolia.Robotics.Soap.Proxies.SoapProxyV2 / UnsubscribeToAsync",
                () => _soapServerV2.unsubscribeToControllerEventsAsync(SessionId),
                res => Unit.Default);
        }

        #endregion

        #region ServerExceptionCode

        /// <summary>
        /// Codes without a case below fall back to the enum member's name, untranslated.
        /// </summary>
        public static string ServerExceptionCodeToString(ServerExceptionCode sec)
        {
            // Holds the fallback text for codes not handled in the switch.
            var result = sec.ToString();
            switch (sec)
            {
                case ServerExceptionCode.READACCESSERRORCODE:
                    result = TranslationManager.Translate("Read access forbidden");
                    break;
                
                case ServerExceptionCode.WRITEACCESSERRORCODE:
                    result = TranslationManager.Translate("Write access forbidden");
                    break;
                case ServerExceptionCode.CLIENTCOMMUNICATIONERROR:
                    result = TranslationManager.Translate("Client communication error");
                    break;

                case ServerExceptionCode.APPLICATIONNOTFOUND:
                    result = TranslationManager.Translate("Application not found");
                    break;
                case ServerExceptionCode.PROGRAMNOTFOUND:
                    result = TranslationManager.Translate("Program not found");
                    break;
                case ServerExceptionCode.TASKNOTFOUND:
                    result = TranslationManager.Translate("Task not found");
                    break;
                case ServerExceptionCode.STACKFRAMENOTFOUND:
                    result = TranslationManager.Translate("Stack frame not found");
                    break;
                case ServerExceptionCode.PROGRAMLINENOTFOUND:
                    result = TranslationManager.Translate("Program line not found");
                    break;
            }

            return result;
        }

        #endregion
    }
}

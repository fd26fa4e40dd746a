/*
 * Wraps a generated SOAP client for one controller session, running every asynchronous call and
 * the final logout through a Punchclock queue that allows one operation at a time.
 * ProtectedObservable is the shared path: it queues the SOAP task, converts the reply and rewrites
 * failures before they reach subscribers. Disposal, or the finalizer, queues a logout and close.
 * Once the client reference is cleared, later calls complete without a value. Reading the
 * controller version is synchronous and bypasses the queue, and static helpers translate the
 * service's arm enums into the application's types.
 */
using System;
using System.Linq;
using System.Net;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.ServiceModel;
using System.Threading.Tasks;
using Punchclock;
using Zenrolia.Robotics.Soap.Proxies.ServerV0;
using Zenrolia.Logger;
using Splat;

namespace Zenrolia.Robotics.Soap.Proxies
{
    public class SoapProxyV0 : IDisposable, IEnableLogger
    {
        /// <summary>
        /// Passed to every SOAP call; logout is only attempted when it is positive.
        /// </summary>
        readonly int sessionId;
        CS8ServerV0PortTypeClient soapServerV0;
        readonly double soapVersion;
        /// <summary>
        /// Created with a concurrency of one, so queued SOAP calls and the logout never overlap.
        /// All work is enqueued with the same priority.
        /// </summary>
        readonly OperationQueue operations;
        bool disposed;
        NetworkCredential credential;

        public SoapProxyV0(CS8ServerV0PortTypeClient soapServerV0, int sessionId, double soapVersion)
        {
            this.soapServerV0 = soapServerV0;
            this.sessionId = sessionId;
            this.soapVersion = soapVersion;
            this.operations = new OperationQueue(1);
        }

        public bool IsDisposed => disposed;

        ~SoapProxyV0()
        {
            Dispose(false);
        }

        public
        void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disconnect runs only on the first call, whether it comes from Dispose or from the
        /// finalizer. Setting disposed afterwards makes repeat calls do nothing and makes
        /// ProtectedObservable stop issuing calls.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                Disconnect();
            }
            disposed = true;
        }

        public string IpAddress
        {
            get
            {
                if (soapServerV0 == null)
                {
                    return "";
                }
                return soapServerV0.Endpoint.Address.Uri.Host;
            }
        }

        public int Port
        {
            get
            {
                if (soapServerV0 == null)
                {
                    return 0;
                }
                return soapServerV0.Endpoint.Address.Uri.Port;
            }
        }

        public int SessionId => sessionId;

        public  CS8ServerV0PortTypeClient SoapServerV0 => soapServerV0;

        public double SoapVersion => soapVersion;

        public bool Connected => soapServerV0 != null;

        public NetworkCredential Credential
        {
            get { return credential; }
            internal set { credential = value; }
        }

        public void Disconnect()
        {
            // Fire-and-forget: subscribing starts the queued logout and any error it raises is
            // dropped, so callers get no signal of failure.
            EnqueueOperation().Subscribe(_ => { }, ex => { });
        }

        protected virtual void CloseServers()
        {
            this.soapServerV0?.Close();
            this.soapServerV0 = null;
        }

        /// <summary>
        /// Closes a client; one whose channel faulted or timed out is aborted instead, so the
        /// closing of the other clients goes on.
        /// </summary>
        protected static void CloseOrAbort(ICommunicationObject client)
        {
            try
            {
                client.Close();
            }
            catch (CommunicationException)
            {
                client.Abort();
            }
            catch (TimeoutException)
            {
                client.Abort();
            }
        }

        IObservable<Unit> EnqueueOperation()
        {
            // Once the client is closed, nothing is queued and a single completed unit is returned
            // at once.
            if (soapServerV0 == null)
            {
                return Observable.Return(Unit.Default);
            }

            return operations.EnqueueObservableOperation(1, () => DisconnectInternal());
        }

        IObservable<Unit> DisconnectInternal()
        {
            // A non-positive id means there is no session to log out of, but the client is still
            // closed.
            if (sessionId > 0)
            {
                soapServerV0?.logout(sessionId);
            }

            // Clearing the reference makes Connected false, IpAddress return an empty string and
            // Port return 0, and makes ProtectedObservable complete empty.
            CloseServers();

            return Observable.Return(Unit.Default);
        }

        public IObservable<TRes> ProtectedObservable<TRes, TSoapRes>(string funcName, Func<Task<TSoapRes>> soapAction,
            Func<TSoapRes, TRes> convert)
        {
            return Observable.Create<TRes>(o =>
            {
                IDisposable result = Disposable.Empty;
                // Subscribers get OnCompleted with no OnNext, so an operator such as FirstAsync on
                // the result sees no element.
                if (IsDisposed || soapServerV0 == null)
                {
                    o.OnCompleted();
                }
                else
                {
                    // soapAction is only invoked when the queue reaches it, so the SOAP task
                    // starts after earlier queued work finishes. Disposing the returned
                    // subscription unsubscribes from the queued operation.
                    result = operations.EnqueueObservableOperation(1, () => soapAction().ToObservable())
                        .Subscribe(res =>
                            {
                                // Exactly one converted value is emitted, then the sequence
                                // completes.
                                o.OnNext(convert(res));
                                o.OnCompleted();
                            },
                            ex =>
                            {
                                this.Log().Error(ex,
                                    "Exception occurred whilst calling " + funcName +
                                    ", transforming and forwarding exception...");
                                // Critical exceptions are forwarded unchanged and are not
                                // transformed.
                                if (ExceptionHelper.IsCriticalException(ex))
                                {
                                    o.OnError(ex);
                                    return;
                                }

                                // Only the first inner exception of an AggregateException is
                                // transformed and forwarded; any others are dropped.
                                if (ex is AggregateException aex)
                                {
                                    o.OnError(ProxyFactory.TransformException(aex.InnerExceptions[0]));
                                    return;
                                }

                                o.OnError(ProxyFactory.TransformException(ex));
                            });
                }

                return result;
            });
        }
        
        public IObservable<string> GetCompatibilityAsync()
        {
            return ProtectedObservable(CoreServices.FIRST, () => soapServerV0.getCS8CompatibilityAsync(SessionId), x => x.compatibility);
        }

        public IObservable<ArmDefinition[]> GetRobotAsync()
        {
            // Each entry of the response's out array becomes one ArmDefinition, in the same order;
            // an empty array yields an empty result.
            return ProtectedObservable(CoreServices.SECOND, () => soapServerV0.getRobotsAsync(SessionId),
                getRoblotsResponse => getRoblotsResponse.@out.Select(ArmDefinition.FromRobot).ToArray());
        }

        /// <summary>
        /// Blocking calls are made directly on the client without the operation queue, so they can
        /// run alongside queued asynchronous calls.
        /// </summary>
        public SrcVersion GetControllerVersion(out int compatibility)
        {
            // Stays -1 below version 2, or when an exception occurs before parsing. Unparsable
            // compatibility text sets it to 0, because int.TryParse writes 0 on failure.
            compatibility = -1;
            SrcVersion result = null;
            try
            {
                // Version 2.1 and above match the "version" key in any case. For example, 2.05
                // falls to the next branch, where only an exact-case key matches.
                if (this.SoapVersion >= 2.1)
                {
                    int.TryParse(this.SoapServerV0.getCS8Compatibility(this.SessionId), out compatibility);
                    Parameter versionParameter = this.SoapServerV0.getControllerParameters(this.SessionId)
                        .FirstOrDefault(a => a.key.Equals("version", StringComparison.OrdinalIgnoreCase));
                    if (versionParameter != null)
                    {
                        SrcVersion.TryParse(versionParameter.value, out result);
                    }
                }
                else if (this.SoapVersion >= 2)
                {
                    int.TryParse(this.SoapServerV0.getCS8Compatibility(this.SessionId), out compatibility);
                    Parameter parameter = this.SoapServerV0.getControllerParameters(this.SessionId)
                        .FirstOrDefault(a => a.key == "version");
                    if (parameter != null)
                    {
                        SrcVersion.TryParse(parameter.value, out result);
                    }
                }
                else
                {
                    // Servers below version 2 have no compatibility call here; the version comes
                    // from the list entry named "CS8".
                    ServerV0.Version cs8VersionsVersion =
                        this.SoapServerV0.getCS8Versions(SessionId).FirstOrDefault(a => a.name == "CS8");
                    if (cs8VersionsVersion != null)
                    {
                        SrcVersion.TryParse(cs8VersionsVersion.version, out result);
                    }
                }
            }
            catch (Exception exception)
            {
                // Any failure is only logged. The method then returns null, while compatibility
                // keeps whatever value it had already received.
                LoggerHelper.log(SeverityType.MESSAGE, exception.Message);
            }

            return result;
        }

        public static Arms.Kinematic ToKinematic(Kinematic kin)
        {
            switch (kin)
            {
                case Kinematic.KINEMATICANTHROPOMORPH6:
                {
                    return Arms.Kinematic.ANTHROPOMORPH6;
                }
                case Kinematic.KINEMATICANTHROPARALLEL6:
                {
                    return Arms.Kinematic.ANTHROPOMORPHPARALLEL6;
                }
                case Kinematic.KINEMATICANTHROPOMORPH5:
                {
                    return Arms.Kinematic.ANTHROPOMORPH5;
                }
                case Kinematic.KINEMATICSCARA:
                {
                    return Arms.Kinematic.SCARA;
                }
                // An unmapped kinematic throws instead of returning a fallback, unlike the other
                // converters.
                default:
                    throw new RoboticsException(TranslationManager.Translate(TranslationContext.RS_MAIN_INVALID_SETTING, kin));
            }
        }

        public static Arms.MountType ToMountType(MountType mt)
        {
            switch (mt)
            {
                case MountType.MOUNTTYPECEILING:
                {
                    return Arms.MountType.CEILING;
                }
                case MountType.MOUNTTYPEFLOOR:
                {
                    return Arms.MountType.FLOOR;
                }
                case MountType.MOUNTTYPEWALL:
                {
                    return Arms.MountType.WALL;
                }
                case MountType.MOUNTTYPEINVALID:
                {
                    return Arms.MountType.NONE;
                }
            }

            // Unlisted values return the zero value of Arms.MountType, which is not necessarily
            // NONE.
            return default(Arms.MountType);
        }

        public static Arms.Axis3Length ToAxis3Length(LengthAxis3 la)
        {
            switch (la)
            {
                case LengthAxis3.LENGTHAXIS3INVALID:
                {
                    return Arms.Axis3Length.None;
                }
                case LengthAxis3.LENGTHAXIS3L100:
                {
                    return Arms.Axis3Length.L100;
                }
                case LengthAxis3.LENGTHAXIS3L200:
                {
                    return Arms.Axis3Length.L200;
                }
                case LengthAxis3.LENGTHAXIS3L400:
                {
                    return Arms.Axis3Length.L400;
                }
                case LengthAxis3.LENGTHAXIS3L600:
                {
                    return Arms.Axis3Length.L600;
                }
            }

            // Unlisted lengths fall back to None, the same as the invalid value.
            return Arms.Axis3Length.None;
        }

        public static Arms.Axis3Diameter ToAxis3Diameter(DiameterAxis3 da3)
        {
            switch (da3)
            {
                case DiameterAxis3.DIAMETERAXIS3INVALID:
                {
                    return Arms.Axis3Diameter.None;
                }
                case DiameterAxis3.DIAMETERAXIS3D20:
                {
                    return Arms.Axis3Diameter.D20;
                }
                case DiameterAxis3.DIAMETERAXIS3D25:
                {
                    return Arms.Axis3Diameter.D25;
                }
            }

            // Unlisted diameters fall back to None, the same as the invalid value.
            return Arms.Axis3Diameter.None;
        }
    }
}

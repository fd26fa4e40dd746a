using System;
using System.Globalization;
using System.Net;
using System.Net.NetworkInformation;

using System.ServiceModel;
using System.Web.Services.Protocols;

using Zenrolia.Logger;
using Zenrolia.Robotics.Arms;
using Zenrolia.Robotics.Soap.Proxies.ServerV0;
using Zenrolia.Robotics.Soap.Exceptions;

namespace Zenrolia.Robotics.Soap.Proxies
{
    public static class ProxyFactory
    {
        /// <summary>
        /// Requested protocol level; HIGHER_LEVEL asks ConnectTo to pick the richest proxy the
        /// server supports.
        /// </summary>
        public enum ConnexionLevel
        {
            SERVER_VO = 5529891,
            SERVER_V1 = 353108,
            SERVER_V2 = 4547397,
            HIGHER_LEVEL = 22051
        }

        public const double CS8_SERVERV0_VERSION  = 0.0;
        public const double CS8_SERVERV1_1_VERSION = 1.10;
        public const double CS8_SERVERV2_0_VERSION = 2.00;
        public const double CS8_SERVERV2_1_VERSION = 2.10;
        /// <summary>
        /// This threshold is lower than the V2 values, so the findServer probe in HIGHER_LEVEL
        /// already runs for servers from version 1.20.
        /// </summary>
        public const double CS8_SERVERV3_VERSION  = 1.20;

        public const string CS8_PARAM_KEY_VAL3 = "VAL3";
        public const string CS8_PARAM_KEY_SYSTEM = "System";
        public const string CS8_PARAM_KEY_CONTROLLER_SN = "SerialNumber";
        public const string CS8_PARAM_KEY_ARM_SN = "ArmSerialNumber";

        /// <summary>
        /// Reachability check by ICMP ping with a 3 second timeout; any ping failure or bad
        /// argument reports false instead of throwing.
        /// </summary>
        private static bool isValidIPAddress(string ipAddress)
        {
            try
            {
                Ping ping = new Ping();
                return ping.Send(ipAddress, 3000)?.Status == IPStatus.Success;
            }
            catch (ArgumentNullException)
            {
                return false;
            }
            catch (ArgumentOutOfRangeException)
            {
                return false;
            }
            catch (PingException)
            {
                return false;
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        // Méthodes de test de connexion -> login + récupération des SOAP compatibles avec le serveur COntrolleur distant
        public static SoapProxyV0 ConnectTo(string ipAddress, int port, string user, string password, ConnexionLevel level)
        {
            // Kept outside the try so the catch can log out a session that was opened before a
            // later step failed.
            CS8ServerV0PortTypeClient client = null;
            int                       session = -1;
            
            SoapProxyV0 result = null;
            try
            {
                // Pinging first gives a readable error quickly instead of waiting on a SOAP
                // connect timeout.
                if (!isValidIPAddress( ipAddress))
                {
                    throw new CustomSoapException(TranslationManager.Translate("{0}Address not responding{0}{1}", Environment.NewLine, ipAddress));
                } 


                // Mise en place des bindings d'accès SOAP de connexion
                string address = @"http://" + ipAddress + ":" + port.ToString();
                                
                client = new CS8ServerV0PortTypeClient("CS8ServerV0PortSoap11", address);
                client.Open();

                // Temporaire : la version est obligatoirement la V0 
                // La session nécessaire pour la suite des opérations dans ce bloc try/execpt est récupéré.
                int logged;

                try
                {
                    logged = client.login(user, password, out session);

                }
                catch (CommunicationException error)
                {
                    throw new CustomSoapException(TranslationManager.Translate("{0}Permissions explicitly denied or password is incorrect.{0}Verify that FTP service is enabled on target.{0}", Environment.NewLine, Environment.NewLine), error);
                }
                catch (Exception error)
                {
                    throw TransformException(error);
                }

                // A zero return from login is treated as refused credentials.
                if (logged == 0)
                {
                    throw new CustomSoapException(TranslationManager.Translate("Logging exceptions..."));
                }
                

                // La verion du SOAP SERVER du controlleur permet de définir les règles de communications avec l'interface WEB du charriot.
                // Elle permet aussi de définir le niveau des appels SOAP possible pour comministior avec le controlleur.

                SoapServerVersion cs8SoapServerVersion;

                // A failed version query yields 0.0, which limits the connection to V0 and makes
                // explicit V1/V2 requests throw.
                double version = GetVersion(client, out cs8SoapServerVersion);

                switch (level)
                {
                    
                // V0 is accepted whatever the server version.
                case ConnexionLevel.SERVER_VO:
                    result = new SoapProxyV0(client, session, version);
                    break;

                case ConnexionLevel.SERVER_V1:
                    if (version >= CS8_SERVERV1_1_VERSION)
                    {
                       result = new SoapProxyV1(client, session, version);
                    }
                    else
                    {
                        throw new SoapVersionNotManagedException(TranslationManager.Translate("Unable to connect to {0} server to {1}:{2}", "V1", ipAddress, port));
                    }
                    break;

                case ConnexionLevel.SERVER_V2:
                    if (version >= CS8_SERVERV2_0_VERSION)
                    {
                        result = new SoapProxyV2(client, session, version);
                    }
                    else
                    {
                        throw new SoapVersionNotManagedException(TranslationManager.Translate("Unable to connect to {0} server to {1}:{2}", "V2", ipAddress, port));
                    }
                    break;

                case ConnexionLevel.HIGHER_LEVEL:
                    bool findServer_V1 = false;
                    bool findServer_V2 = false;
                    
                    // Permet de vérifier la présence d'un driver "FindServer" dans VAL3 sur le serveur
                    if (version >= CS8_SERVERV3_VERSION)
                    {
                        safeSOAPCall(() => { findServer_V1 = client.findServer("/usr/vendor/bin/PSM_Server/controller_stalog_Api"); });
                        safeSOAPCall(() => { findServer_V2 = client.findServer("controller_stalog_Api"); });
                    }

                    // Recuperer le niveaux de serveur le plus elevé pour les commandes SOAP du controleur distant.
                    if (findServer_V1 && findServer_V2)
                    {
                        result = new SoapProxyV2(client, session, version);
                    }
                    else
                    {
                        // Without both drivers the choice falls back to V1 from version 1.10, else
                        // V0; for example version 1.15 gives V1.
                        if (version >= CS8_SERVERV1_1_VERSION)
                        {
                            result = new SoapProxyV1(client, session, version);
                        }
                        else
                        {
                            result = new SoapProxyV0(client, session, version);
                        }
                    }

                    break;

                default:
                    throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Cannot create SOAP proxy: value out of range ({0}) ", level));
                }   
            }
            catch
            {

                // La connexion à la reussie -> rollback complet
                if (result != null)
                {
                    // Once a proxy exists it owns the client and session, so its Disconnect
                    // replaces the bare logout.
                    result.Disconnect();
                    result = null;
                }
                else if (client != null && session > 0)
                {
                    // Session stays -1 until login fills it, so logout is only tried after a
                    // successful login.
                    client.logout(session);     // au cas où le BackDoor est rester ouvert.
                }

                // On propage la levée d'exception plus haute
                throw;

            }
            finally
            {
                // Stockage du mot de passe sur la conexion SOAP pour permettre des ouvertures des WebPage Chariots
                if (result != null)
                {
                    // Runs only on success, because the catch clears result before rethrowing.
                    result.Credential = new NetworkCredential(user, password);
                }
            }

            return result;
        }


        // Retourner la version du serveur...
        private static double GetVersion(CS8ServerV0PortTypeClient x_cl_client, out SoapServerVersion version)
        {
            double result;

            // The client version string just carries a random five-digit suffix, e.g.
            // "CS8ClientSoapVersion48213".
            Random random = new Random();
            string cs8SoapClientVersion = "CS8ClientSoapVersion" + random.Next(10000, 99999).ToString(CultureInfo.CurrentUICulture).ToString(CultureInfo.CurrentUICulture);

            try
            {
                SoapServerVersion cs8SoapServerVersion = new SoapServerVersion();

                version = x_cl_client.getSoapServerVersion(cs8SoapClientVersion, cs8SoapServerVersion.version);
                // The server sends a dot-separated version; swapping in the current culture's
                // decimal separator lets "2.10" parse as 2.1 under a comma culture.
                result = Convert.ToDouble(version.version.Replace(".", System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator), CultureInfo.CurrentCulture);
            }
            catch
            {
                // Any failure, including an unparsable version, is reported as version 0.0 rather
                // than thrown.
                version = null;
                result = 0.0;
            }

            return result;
        }

        // Méthodes d'appels SOAP encapsulés avec gêstion des exceptions associées...
        public static void safeSOAPCall(Action soapMethod)
        {
            try
            {
                if (soapMethod != null)
                {
                    soapMethod();
                }
            }
            catch (Exception ex)
            {
                throw TransformException(ex);
            }
        }

        // Transformation des exceptions SOAP en exceptions compréhensibles pour l'utilisateur
        public static CustomSoapException TransformException(Exception e)
        {
            // Fault details are read by position: node 0 holds the exception key and node 1 its
            // message, so a detail with fewer than two nodes throws here.
            if (e is FaultException<ServerV0.ServerException> fault)
            {
                return FaultExceptionHandling(fault.Detail.Nodes[0].InnerText, fault.Detail.Nodes[1].InnerText);
            }
            else if (e is FaultException<ServerV1.ServerException> faultV1)
            {
                return FaultExceptionHandling(faultV1.Detail.Nodes[0].InnerText, faultV1.Detail.Nodes[1].InnerText);
            }
            else if (e is FaultException<ServerV2.ServerException> faultV2)
            {
                return FaultExceptionHandling(faultV2.Detail.Nodes[0].InnerText, faultV2.Detail.Nodes[1].InnerText);
            }
            else if (e is FaultException<ServerV3.ServerException> faultV3)
            {
                return FaultExceptionHandling(faultV3.Detail.Nodes[0].InnerText, faultV3.Detail.Nodes[1].InnerText);
            }
            else if (e is EndpointNotFoundException endPointNotFound)
            {
                return new CustomSoapException(TranslationManager.Translate("{0}Could not connect to SOAP server.{0}This may be due to connection speed settings in internet options{0}", Environment.NewLine, Environment.NewLine), endPointNotFound);
            }
            else if (e is System.TimeoutException timeout)
            {
                return new CustomSoapException(TranslationManager.Translate("{0}Could not connect to SOAP server.{0}This may be due to connection speed settings in internet options{0}", Environment.NewLine, Environment.NewLine), timeout);
            }
            else if (e is SoapException soapE)
            {
                if (soapE.Detail != null)
                {
                    // Matching is on the exact detail text, so any change in wording on the
                    // controller side falls through to the raw text.
                    switch (soapE.Detail.InnerText)
                    {
                        case "-- > Dead session -- > there is no more session (Log out or Expiration session).":
                            return new SessionHasExpiredException(soapE);

                        case "Vi_Throw27028 Serial number not valid for S200":
                            return new CustomSoapException(TranslationManager.Translate("Serial number not valid for S200"));

                        case "getSchedulingModeInfo() is not supported by the target controller":
                        case "LegacyMode parameter is not correct (only true or false values are correct)":
                            return new CustomSoapException(TranslationManager.Translate("Function not available - see prerequisite"));

                        case "Jogging disabled":
                            return new CustomSoapException(TranslationManager.Translate("Jogging disabled"));

                        default:
                            break;
                    }

                    return new CustomSoapException(soapE.Detail.InnerText, soapE);
                }

                return new CustomSoapException("[NO SoapException.Detail property !!!]", soapE);
            }
            else if (e is WebException webError)
            {
                switch (webError.Status)
                {
                    case WebExceptionStatus.ConnectFailure:
                    case WebExceptionStatus.ServerProtocolViolation:
                        return new CustomSoapException(TranslationManager.Translate("{0}Could not connect to host.{0}Verify your internet connection", Environment.NewLine), webError);
                        
                    default:
                    return new CustomSoapException("[SOAP Web error]", webError);
                }
            }
            else if (e is CommunicationException comExcep)
            {
                return new CustomSoapException(TranslationManager.Translate("{0}Permissions explicitly denied or password is incorrect.{0}Verify that FTP service is enabled on target.{0}", Environment.NewLine, Environment.NewLine), comExcep);
            }
            else
            {
                string msg = "Unknown exception type: " + e.GetType().FullName + "";
                LoggerHelper.log(SeverityType.ERROR, msg + Environment.NewLine + "Unexpected error in exception handling procedure. Please, notify technical team." + Environment.NewLine + Environment.StackTrace);

                return new CustomSoapException(msg, e);
            }
        }

        /// <summary>
        /// Chooses the exception type from the server's exception key; unknown keys keep both key
        /// and message in the text.
        /// </summary>
        private static CustomSoapException FaultExceptionHandling(string exception, string message)
        {
            switch (exception)
            {
                case "server.CollaborativeSafeException.vi_SessionHasExpired":
                    {
                        return new SessionHasExpiredException();
                    }

                case "server.CollaborativeSafeException.library.NotFoundException.vi_project":
                    {
                        return new CustomSoapException(TranslationManager.Translate("Program is not on this robot."));
                    }

                case "server.CollaborativeSafeException.library.NotFoundException.vi_program":
                case "server.CollaborativeSafeException.vdk_miscellaneous.NotInitializedException.vdk_controller":
                    {
                        return new CustomSoapException(TranslationManager.Translate("Program is not loaded."));
                    }
                
                case "server.CollaborativeSafeException.library.ParseException":
                    {
                        return new CustomSoapException(TranslationManager.Translate("Failed to load program. Check file syntax."));
                    }

                case "server.CollaborativeSafeException.library.CommandFailedException":
                    {
                        return new CustomSoapException(TranslationManager.Translate("Command failed: {0}", message));
                    }

                case "server.CollaborativeSafeException.library.ObjectAlreadyExistsException":
                    {
                        return new CustomSoapException(TranslationManager.Translate("Object already exists") + ":" + message);
                    }

                case "server.CollaborativeSafeException.library.AccessDeniedException.appli_noMoreFreeLock":
                    {
                        return new ApplicationNotFoundException(message);
                    }

                case "server.CollaborativeSafeException.library.NotFoundException.slib_task":
                    {
                        return new CustomSoapException(TranslationManager.Translate("Task {0} not found.", message));
                    }

                case "server.CollaborativeSafeException.library.NotFoundException.slib_taskT3":
                    {
                        return new TaskNotFoundException(message);
                    }

                case "server.CollaborativeSafeException.library.NotFoundException.slib_frame":
                    {
                        return new StackFrameNotFoundException(message);
                    }

                case "server.CollaborativeSafeException.vdk_miscellaneous.NotInitializedException.vdk_task":
                    {
                        return new TaskAlreadyLockedException(message);
                    }

                case "server.CollaborativeSafeException.library.ParseException.returncode":
                    {
                        // For this key the message carries a serialized SinReturnCode; its
                        // translated text is shown after the numeric code.
                        SinReturnCode sinReturnCode = SinReturnCode.deserializeSinReturnCode(message);

                        int errorCode = sinReturnCode.code;
                        
                            return new CustomSoapException(errorCode.ToString() + " - " + sinReturnCode.messageTranslated);
                    }
                
                case "server.CollaborativeSafeException.library.ParseException.returncode.linenotexistingorvariableundefined":
                    {
                        SplitErrorMessage(message, out string fileName, out string functionName, out int lineNumber);

                        return new ProgramLineNotFoundException(fileName, functionName, lineNumber);
                    }
                    
                case "server.CollaborativeSafeException.library.ParseException.returncode.mismatchedcodeinfile":
                    {
                        SplitErrorMessage(message, out string fileName, out string functionName, out int lineNumber);

                        return new MismatchedCodeException(fileName, functionName, lineNumber, "", TranslationManager.Translate("Mismatched code"));
                    }

                case "server.CollaborativeSafeException.library.ParseException.returncode.therobotisnotenabled":
                    {
                        return new CustomSoapException(TranslationManager.Translate("Controller is not enabled. Please check controller is connected."));
                    }

                case "server.CollaborativeSafeException.library.ParseException.returncode.motion.motionsupervision.functionsetbrakestate":
                    {
                        return new CustomSoapException(TranslationManager.Translate("Unable to change controller breakes state. Please check controller is enabled."));
                    }

                case "server.CollaborativeSafeException.library.ParseException.returncode.motion.motionsupervision.joggingdisabled":
                    {
                        return new CustomSoapException(TranslationManager.Translate("Arm is currently in gravity mode and is not held."));
                    }

                case "server.CollaborativeSafeException.library.ParseException.vi_SchedulingModeException":
                    {
                        return new SchedulingModeException();
                    }

                case "server.CollaborativeSafeException.library.ParseException.vi_SchedulingModeException.programselectionnotallowed.tryingresetfrominterpretermode":
                    {
                        // Expects the message to end in ":<number>"; with no colon, or a
                        // non-numeric tail, the key and full message are returned unchanged.
                        int endIndex = message.LastIndexOf(':');
                        string member = (endIndex > 0) ? message.Substring(endIndex + 1).Trim() : string.Empty;

                        if (!string.IsNullOrEmpty(member) && Int32.TryParse(member, out int errorCode))
                        {
                            string errorMessage = message.Substring(0, endIndex).Trim();

                            switch (errorCode)
                            {
                                // Codes 1 to 44 map to fixed display codes; any other number falls
                                // to the default text.
                                case 1: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 1133");
                                case 2: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 1134");
                                case 3: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 1135");
                                case 4: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 1136");
                                case 5: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 1137");
                                case 6: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 1138");
                                case 7: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 2025");
                                case 8: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 2024");
                                case 9: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 2023");
                                case 10: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 2022");
                                case 11: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 2021");
                                case 12: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 2020");
                                case 13: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 2019");
                                case 14: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 2018");
                                case 15: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 2017");
                                case 16: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 2016");
                                case 17: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 2015");
                                case 18: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 2014");
                                case 19: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 2013");
                                case 20: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 2012");
                                case 21: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 2011");
                                case 22: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 2010");
                                case 23: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 2009");
                                case 24: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 2008");
                                case 25: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 2007");
                                case 26: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 2006");
                                case 27: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 1169");
                                case 28: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 1168");
                                case 29: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 1167");
                                case 30: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 1166");
                                case 31: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 1165");
                                case 32: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 1164");
                                case 33: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 1163");
                                case 34: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 1162");
                                case 35: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 1161");
                                case 36: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 1160");
                                case 37: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 1159");
                                case 38: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 1158");
                                case 39: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 1157");
                                case 40: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 1156");
                                case 41: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 1155");
                                case 42: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 1154");
                                case 43: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 1153");
                                case 44: return new CustomSoapException(exception + " - " + errorMessage + " - Error code : 1152");
                                default: return new CustomSoapException(exception + ":" + message);
                            }
                        }

                        return new CustomSoapException(exception + ":" + message);
                    }

                default:
                    return new CustomSoapException(exception + ":" + message);
            }
        }

        private static void SplitErrorMessage(string x_strErrorMessage, out string x_strFileName, out string x_strFunctionName, out int x_iLineNumber)
        {
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("@@@");

            string[] subs = regex.Split(x_strErrorMessage);

            if (3 == subs.Length)
            {
                x_strFileName = subs[0];
                x_strFunctionName = subs[1];
                // Convert.ToInt32 throws if the third part is not an integer.
                x_iLineNumber = Convert.ToInt32(subs[2]);
            }
            else
            {
                x_strFileName = x_strErrorMessage;
                x_strFunctionName = "";
                x_iLineNumber = 0;
            }
            return;
        }
    }
}

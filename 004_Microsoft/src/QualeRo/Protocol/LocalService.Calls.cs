/*
 * Both ends of each licensing call. DualProtocolBase (the client) writes the call under the name of
 * its request kind with the _args record, flushes, and reads the reply into the _result record; an
 * application error, or a QualeRoError in the result's error slot, is thrown at the caller, and a
 * reply without a result is an error. signIn and signOut are one-way and wait for no reply.
 * ServiceProcessor (the service) reads a call, runs the handler's method, and writes the result
 * with the caller's sequence id; a QualeRoError thrown by the handler goes into the error slot.
 */
using System;
using System.Collections.Generic;

namespace QualeRo
{
    internal sealed partial class LocalService
    {
        public sealed partial class DualProtocolBase
        {
            private void Send(string name, IRecord args, MessageType type)
            {
                OutputProtocol.WriteMessageBegin(new MessageHeader(name, type, ++SeqId));
                args.Write(OutputProtocol);
                OutputProtocol.WriteMessageEnd();
                OutputProtocol.Flush();
            }

            private TResult Call<TResult>(string name, IRecord args, TResult result) where TResult : IRecord
            {
                Send(name, args, MessageType.Call);
                var message = InputProtocol.ReadMessageBegin();
                if (message.Type == MessageType.Exception)
                {
                    var error = ApplicationError.Read(InputProtocol);
                    InputProtocol.ReadMessageEnd();
                    throw error;
                }
                result.Read(InputProtocol);
                InputProtocol.ReadMessageEnd();
                return result;
            }

            private static ApplicationError MissingResult(string kind)
            {
                return new ApplicationError(ApplicationError.Kind.MissingResult, kind + " failed: no result");
            }

            /// <summary>
            /// Closes the transports of both protocols once; later calls do nothing.
            /// </summary>
            private void Dispose(bool disposing)
            {
                if (disposed)
                    return;
                if (disposing)
                {
                    InputProtocol.Transport.Close();
                    if (OutputProtocol.Transport != InputProtocol.Transport)
                        OutputProtocol.Transport.Close();
                }
                disposed = true;
            }

            public bool IsAuthenticated()
            {
                var args = new isSiteOnline_args();
                var result = Call(StringTable.Get(334894038), args, new isSiteOnline_result());
                if (result.__isset.error)
                    throw result.GetError();
                if (result.__isset.success)
                    return result.GetSuccess();
                throw MissingResult("isSiteOnline");
            }

            public bool IsLicensed()
            {
                var args = new isSignedIn_args();
                var result = Call(StringTable.Get(334893833), args, new isSignedIn_result());
                if (result.__isset.error)
                    throw result.GetError();
                if (result.__isset.success)
                    return result.GetSuccess();
                throw MissingResult("isSignedIn");
            }

            public bool IsActive()
            {
                var args = new forceSignIn_args();
                var result = Call(StringTable.Get(334894885), args, new forceSignIn_result());
                if (result.__isset.error)
                    throw result.GetError();
                if (result.__isset.success)
                    return result.GetSuccess();
                throw MissingResult("forceSignIn");
            }

            public bool ValidateCredentials(string name, string value)
            {
                var args = new forceSignInForProductAndVersion_args();
                args.SetProductName(name);
                args.SetVersion(value);
                var result = Call(StringTable.Get(334894903), args, new forceSignInForProductAndVersion_result());
                if (result.__isset.error)
                    throw result.GetError();
                if (result.__isset.success)
                    return result.GetSuccess();
                throw MissingResult("forceSignInForProductAndVersion");
            }

            public ForceSignIn ForceSignIn(string name, string value, List<string> licenseKeys)
            {
                var args = new forceSignInForProductAndVersionWithLicenseSurrender_args();
                args.SetProductName(name);
                args.SetVersion(value);
                args.SetListOfLicenseKeysToSurrender(licenseKeys);
                var result = Call(StringTable.Get(334895094), args, new forceSignInForProductAndVersionWithLicenseSurrender_result());
                if (result.__isset.error)
                    throw result.GetError();
                if (result.__isset.success)
                    return result.GetSuccess();
                throw MissingResult("forceSignInForProductAndVersionWithLicenseSurrender");
            }

            public void ClearSession()
            {
                var args = new signIn_args();
                Send(StringTable.Get(334893720), args, MessageType.Oneway);
            }

            public void SignOut()
            {
                var args = new signOut_args();
                Send(StringTable.Get(334893421), args, MessageType.Oneway);
            }

            public string GetUserName()
            {
                var args = new getName_args();
                var result = Call(StringTable.Get(334894572), args, new getName_result());
                if (result.__isset.error)
                    throw result.Error();
                if (result.__isset.success)
                    return result.Success();
                throw MissingResult("getName");
            }

            public string GetServerVersion()
            {
                var args = new getEmail_args();
                var result = Call(StringTable.Get(334894686), args, new getEmail_result());
                if (result.__isset.error)
                    throw result.GetError();
                if (result.__isset.success)
                    return result.GetSuccess();
                throw MissingResult("getEmail");
            }

            public string GetHostName()
            {
                var args = new getExternalId_args();
                var result = Call(StringTable.Get(334894442), args, new getExternalId_result());
                if (result.__isset.error)
                    throw result.GetError();
                if (result.__isset.success)
                    return result.GetSuccess();
                throw MissingResult("getExternalId");
            }

            public int GetLicenseCount()
            {
                var args = new getAvailableTokens_args();
                var result = Call(StringTable.Get(334895011), args, new getAvailableTokens_result());
                if (result.__isset.error)
                    throw result.GetError();
                if (result.__isset.success)
                    return result.GetSuccess();
                throw MissingResult("getAvailableTokens");
            }

            public int CountRights(string name, Dictionary<string, List<string>> values)
            {
                var args = new getQuoteCost_args();
                args.ServiceName(name);
                args.Parameters(values);
                var result = Call(StringTable.Get(334894289), args, new getQuoteCost_result());
                if (result.__isset.error)
                    throw result.Error();
                if (result.__isset.success)
                    return result.Success();
                throw MissingResult("getQuoteCost");
            }

            public int CountEntitlements(string name, Dictionary<string, List<string>> values)
            {
                var args = new acceptQuoteAndGetTicketId_args();
                args.SetServiceName(name);
                args.SetParameters(values);
                var result = Call(StringTable.Get(334891505), args, new acceptQuoteAndGetTicketId_result());
                if (result.__isset.error)
                    throw result.GetError();
                if (result.__isset.success)
                    return result.GetSuccess();
                throw MissingResult("acceptQuoteAndGetTicketId");
            }

            public Ticket RequestTicket(string name, Dictionary<string, List<string>> values)
            {
                var args = new getTicket_args();
                args.SetServiceName(name);
                args.SetParameters(values);
                var result = Call(StringTable.Get(334893890), args, new getTicket_result());
                if (result.__isset.error)
                    throw result.GetError();
                if (result.__isset.success)
                    return result.GetSuccess();
                throw MissingResult("getTicket");
            }

            public Rights GetRights(string name)
            {
                var args = new getRights_args();
                args.ProductName(name);
                var result = Call(StringTable.Get(334894319), args, new getRights_result());
                if (result.__isset.error)
                    throw result.Error();
                if (result.__isset.success)
                    return result.Success();
                throw MissingResult("getRights");
            }

            public string GetLicenseKey(string name, string value)
            {
                var args = new registerAsCurrent_args();
                args.SetProductCode(name);
                args.SetComputerId(value);
                var result = Call(StringTable.Get(334893765), args, new registerAsCurrent_result());
                if (result.__isset.error)
                    throw result.GetError();
                if (result.__isset.success)
                    return result.GetSuccess();
                throw MissingResult("registerAsCurrent");
            }

            public bool CheckEntitlement(string name, string value, string option)
            {
                var args = new checkIfStillCurrent_args();
                args.SetProductCode(name);
                args.SetComputerId(value);
                args.SetSessionId(option);
                var result = Call(StringTable.Get(334891054), args, new checkIfStillCurrent_result());
                if (result.__isset.error)
                    throw result.GetError();
                if (result.__isset.success)
                    return result.GetSuccess();
                throw MissingResult("checkIfStillCurrent");
            }

            public Entitlement GrantEntitlement(string name, string value, bool flag)
            {
                var args = new getEntitlement_args();
                args.SetProductName(name);
                args.SetVersion(value);
                args.SetAlwaysShowPoolSelection(flag);
                var result = Call(StringTable.Get(334894631), args, new getEntitlement_result());
                if (result.__isset.success)
                    return result.GetSuccess();
                throw MissingResult("getEntitlement");
            }

            public Entitlement GetEntitlement(string name)
            {
                var args = new getEntitlementForScriptInstall_args();
                args.SetFileName(name);
                var result = Call(StringTable.Get(334894808), args, new getEntitlementForScriptInstall_result());
                if (result.__isset.success)
                    return result.GetSuccess();
                throw MissingResult("getEntitlementForScriptInstall");
            }

            public void SaveLicenseRecord(string name, string value, string option, string detail, Dictionary<string, string> properties, List<string> items)
            {
                var args = new logActivity_args();
                args.SetEventClass(name);
                args.SetEventType(value);
                args.SetEventName(option);
                args.SetVersion(detail);
                args.SetParameters(properties);
                args.SetFilenames(items);
                var result = Call(StringTable.Get(334894056), args, new logActivity_result());
                if (result.__isset.error)
                    throw result.GetError();
            }

            public void CountRights(string name, Dictionary<string, string> properties)
            {
                var args = new logApplicationIsAlive_args();
                args.SetProductCode(name);
                args.SetParameters(properties);
                Call(StringTable.Get(334893647), args, new logApplicationIsAlive_result());
            }

            public string GetMachineId()
            {
                var args = new getProfileUrl_args();
                var result = Call(StringTable.Get(334894515), args, new getProfileUrl_result());
                if (result.__isset.error)
                    throw result.Error();
                if (result.__isset.success)
                    return result.Success();
                throw MissingResult("getProfileUrl");
            }

            public string GetSessionId()
            {
                var args = new getSubscriptionsUrl_args();
                var result = Call(StringTable.Get(334894211), args, new getSubscriptionsUrl_result());
                if (result.__isset.error)
                    throw result.GetError();
                if (result.__isset.success)
                    return result.GetSuccess();
                throw MissingResult("getSubscriptionsUrl");
            }

            public string GetUserSetting(string name)
            {
                var args = new getPurchaseUrl_args();
                args.Rights(name);
                var result = Call(StringTable.Get(334894192), args, new getPurchaseUrl_result());
                if (result.__isset.error)
                    throw result.Error();
                if (result.__isset.success)
                    return result.Success();
                throw MissingResult("getPurchaseUrl");
            }

            public void SetStatus(string name)
            {
                var args = new authenticateAndNavigate_args();
                args.SetUrl(name);
                var result = Call(StringTable.Get(334891442), args, new authenticateAndNavigate_result());
                if (result.__isset.error)
                    throw result.GetError();
            }

            public RunPermission GetRunPermission(string name, string value, string option)
            {
                var args = new getExternalAppRunPermission_args();
                args.SetProgID(name);
                args.SetAppExeFile(value);
                args.SetGeoDistDll(option);
                var result = Call(StringTable.Get(334894771), args, new getExternalAppRunPermission_result());
                if (result.__isset.error)
                    throw result.GetError();
                if (result.__isset.success)
                    return result.GetSuccess();
                throw MissingResult("getExternalAppRunPermission");
            }

            public byte[] RenderServerImage(string type, string url, string layerId, double minx, double miny, double maxx, double maxy, string coordSystem, string imageType, int width, int height)
            {
                var args = new renderServerImage_args();
                args.SetServiceType(type);
                args.SetUrl(url);
                args.SetLayerId(layerId);
                args.SetMinX(minx);
                args.SetMinY(miny);
                args.SetMaxX(maxx);
                args.SetMaxY(maxy);
                args.SetCoordSystem(coordSystem);
                args.SetImageType(imageType);
                args.SetWidth(width);
                args.SetHeight(height);
                var result = Call(StringTable.Get(334893791), args, new renderServerImage_result());
                if (result.__isset.error)
                    throw result.GetError();
                if (result.__isset.success)
                    return result.GetSuccess();
                throw MissingResult("renderServerImage");
            }

            public void SetFlag(string name, string value, bool flag)
            {
                var args = new checkForSoftwareUpdates_args();
                args.SetInstallCode(name);
                args.SetVersion(value);
                args.SetSilent(flag);
                Call(StringTable.Get(334891115), args, new checkForSoftwareUpdates_result());
            }

            public void SetNumber(string name, string value, int number)
            {
                var args = new openCompliance_args();
                args.SetApplicationName(name);
                args.SetApplicationVersion(value);
                args.SetPid(number);
                Call(StringTable.Get(334893608), args, new openCompliance_result());
            }

            public void SetCount(string name, int count)
            {
                var args = new closeCompliance_args();
                args.SetApplicationName(name);
                args.SetPid(count);
                Call(StringTable.Get(334894864), args, new closeCompliance_result());
            }

            public bool IsValid(string name)
            {
                var args = new checkIsCompliant_args();
                args.SetApplicationName(name);
                var result = Call(StringTable.Get(334891149), args, new checkIsCompliant_result());
                if (result.__isset.success)
                    return result.GetSuccess();
                throw MissingResult("checkIsCompliant");
            }

            public LicenseMigration MigrateLicenses(List<string> licenseKeys)
            {
                var args = new surrenderLicenseKeys_args();
                args.SetListOfLicenseKeys(licenseKeys);
                var result = Call(StringTable.Get(334893366), args, new surrenderLicenseKeys_result());
                if (result.__isset.success)
                    return result.GetSuccess();
                throw MissingResult("surrenderLicenseKeys");
            }

            public MXDepositInfo GetDepositInfo(string name, string value)
            {
                var args = new getMXDepositInfo_args();
                args.SetProductName(name);
                args.SetVersion(value);
                var result = Call(StringTable.Get(334894373), args, new getMXDepositInfo_result());
                if (result.__isset.error)
                    throw result.Error();
                if (result.__isset.success)
                    return result.Success();
                throw MissingResult("getMXDepositInfo");
            }

            public void RecordEvent(string name, string value, string option, string detail)
            {
                var args = new navigateToMXDeposit_args();
                args.SetProductName(name);
                args.SetVersion(value);
                args.SetDepositType(option);
                args.SetId(detail);
                var result = Call(StringTable.Get(334893590), args, new navigateToMXDeposit_result());
                if (result.__isset.error)
                    throw result.GetError();
            }
        }

        public sealed partial class ServiceProcessor
        {
            /// <summary>
            /// Answers one call. Returns false when the other end has closed the channel, so that
            /// no more messages are read; an unknown request name is answered with an application
            /// error.
            /// </summary>
            public bool Process(Protocol input, Protocol output)
            {
                MessageHeader message;
                try
                {
                    message = input.ReadMessageBegin();
                }
                catch (TransportException)
                {
                    return false;
                }
                ProcessFunction function;
                if (!ProcessMap.TryGetValue(message.Name, out function))
                {
                    SkipHelper.Skip(input, TypeCode.Struct);
                    input.ReadMessageEnd();
                    WriteError(output, message.Name, message.SeqId, new ApplicationError(ApplicationError.Kind.UnknownMethod, "unknown request " + message.Name));
                    return true;
                }
                function(message.SeqId, input, output);
                return true;
            }

            private static void WriteError(IProtocol oprot, string name, int seqId, ApplicationError error)
            {
                oprot.WriteMessageBegin(new MessageHeader(name, MessageType.Exception, seqId));
                error.Write(oprot);
                oprot.WriteMessageEnd();
                oprot.Flush();
            }

            /// <summary>
            /// Runs the handler and writes its result. A QualeRoError goes into the result's error
            /// slot where it has one; any other failure goes back as an application error.
            /// </summary>
            private static void Answer(int id, int seqId, IProtocol oprot, IRecord result, Action call, Action<QualeRoError> setError)
            {
                var name = StringTable.Get(id);
                try
                {
                    call();
                }
                catch (QualeRoError error) when (setError != null)
                {
                    setError(error);
                }
                catch (Exception error)
                {
                    WriteError(oprot, name, seqId, new ApplicationError(ApplicationError.Kind.InternalError, error.Message));
                    return;
                }
                oprot.WriteMessageBegin(new MessageHeader(name, MessageType.Reply, seqId));
                result.Write(oprot);
                oprot.WriteMessageEnd();
                oprot.Flush();
            }

            private void isSiteOnline_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new isSiteOnline_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new isSiteOnline_result();
                Answer(334894038, seqId, oprot, result, () => result.SetSuccess(service.IsAuthenticated()), error => result.SetError(error));
            }

            private void isSignedIn_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new isSignedIn_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new isSignedIn_result();
                Answer(334893833, seqId, oprot, result, () => result.SetSuccess(service.IsLicensed()), error => result.SetError(error));
            }

            private void forceSignIn_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new forceSignIn_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new forceSignIn_result();
                Answer(334894885, seqId, oprot, result, () => result.SetSuccess(service.IsActive()), error => result.SetError(error));
            }

            private void forceSignInForProductAndVersion_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new forceSignInForProductAndVersion_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new forceSignInForProductAndVersion_result();
                Answer(334894903, seqId, oprot, result, () => result.SetSuccess(service.ValidateCredentials(args.GetProductName(), args.GetVersion())), error => result.SetError(error));
            }

            private void forceSignInForProductAndVersionWithLicenseSurrender_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new forceSignInForProductAndVersionWithLicenseSurrender_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new forceSignInForProductAndVersionWithLicenseSurrender_result();
                Answer(334895094, seqId, oprot, result, () => result.SetSuccess(service.ForceSignIn(args.GetProductName(), args.GetVersion(), args.GetListOfLicenseKeysToSurrender())), error => result.SetError(error));
            }

            private void signIn_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new signIn_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                service.ClearSession();
            }

            private void signOut_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new signOut_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                service.SignOut();
            }

            private void getName_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new getName_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new getName_result();
                Answer(334894572, seqId, oprot, result, () => result.Success(service.GetUserName()), error => result.Error(error));
            }

            private void getEmail_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new getEmail_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new getEmail_result();
                Answer(334894686, seqId, oprot, result, () => result.SetSuccess(service.GetServerVersion()), error => result.SetError(error));
            }

            private void getExternalId_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new getExternalId_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new getExternalId_result();
                Answer(334894442, seqId, oprot, result, () => result.SetSuccess(service.GetHostName()), error => result.SetError(error));
            }

            private void getAvailableTokens_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new getAvailableTokens_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new getAvailableTokens_result();
                Answer(334895011, seqId, oprot, result, () => result.SetSuccess(service.GetLicenseCount()), error => result.SetError(error));
            }

            private void getQuoteCost_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new getQuoteCost_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new getQuoteCost_result();
                Answer(334894289, seqId, oprot, result, () => result.Success(service.CountRights(args.ServiceName(), args.Parameters())), error => result.Error(error));
            }

            private void acceptQuoteAndGetTicketId_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new acceptQuoteAndGetTicketId_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new acceptQuoteAndGetTicketId_result();
                Answer(334891505, seqId, oprot, result, () => result.SetSuccess(service.CountEntitlements(args.GetServiceName(), args.GetParameters())), error => result.SetError(error));
            }

            private void getTicket_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new getTicket_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new getTicket_result();
                Answer(334893890, seqId, oprot, result, () => result.SetSuccess(service.RequestTicket(args.GetServiceName(), args.GetParameters())), error => result.SetError(error));
            }

            private void getRights_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new getRights_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new getRights_result();
                Answer(334894319, seqId, oprot, result, () => result.Success(service.GetRights(args.ProductName())), error => result.Error(error));
            }

            private void registerAsCurrent_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new registerAsCurrent_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new registerAsCurrent_result();
                Answer(334893765, seqId, oprot, result, () => result.SetSuccess(service.GetLicenseKey(args.GetProductCode(), args.GetComputerId())), error => result.SetError(error));
            }

            private void checkIfStillCurrent_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new checkIfStillCurrent_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new checkIfStillCurrent_result();
                Answer(334891054, seqId, oprot, result, () => result.SetSuccess(service.CheckEntitlement(args.GetProductCode(), args.GetComputerId(), args.GetSessionId())), error => result.SetError(error));
            }

            private void getEntitlement_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new getEntitlement_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new getEntitlement_result();
                Answer(334894631, seqId, oprot, result, () => result.SetSuccess(service.GrantEntitlement(args.GetProductName(), args.GetVersion(), args.GetAlwaysShowPoolSelection())), null);
            }

            private void getEntitlementForScriptInstall_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new getEntitlementForScriptInstall_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new getEntitlementForScriptInstall_result();
                Answer(334894808, seqId, oprot, result, () => result.SetSuccess(service.GetEntitlement(args.GetFileName())), null);
            }

            private void logActivity_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new logActivity_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new logActivity_result();
                Answer(334894056, seqId, oprot, result, () => service.SaveLicenseRecord(args.GetEventClass(), args.GetEventType(), args.GetEventName(), args.GetVersion(), args.GetParameters(), args.GetFilenames()), error => result.SetError(error));
            }

            private void logApplicationIsAlive_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new logApplicationIsAlive_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new logApplicationIsAlive_result();
                Answer(334893647, seqId, oprot, result, () => service.CountRights(args.GetProductCode(), args.GetParameters()), null);
            }

            private void getProfileUrl_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new getProfileUrl_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new getProfileUrl_result();
                Answer(334894515, seqId, oprot, result, () => result.Success(service.GetMachineId()), error => result.Error(error));
            }

            private void getSubscriptionsUrl_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new getSubscriptionsUrl_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new getSubscriptionsUrl_result();
                Answer(334894211, seqId, oprot, result, () => result.SetSuccess(service.GetSessionId()), error => result.SetError(error));
            }

            private void getPurchaseUrl_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new getPurchaseUrl_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new getPurchaseUrl_result();
                Answer(334894192, seqId, oprot, result, () => result.Success(service.GetUserSetting(args.Rights())), error => result.Error(error));
            }

            private void authenticateAndNavigate_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new authenticateAndNavigate_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new authenticateAndNavigate_result();
                Answer(334891442, seqId, oprot, result, () => service.SetStatus(args.GetUrl()), error => result.SetError(error));
            }

            private void getExternalAppRunPermission_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new getExternalAppRunPermission_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new getExternalAppRunPermission_result();
                Answer(334894771, seqId, oprot, result, () => result.SetSuccess(service.GetRunPermission(args.GetProgID(), args.GetAppExeFile(), args.GetGeoDistDll())), error => result.SetError(error));
            }

            private void renderServerImage_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new renderServerImage_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new renderServerImage_result();
                Answer(334893791, seqId, oprot, result, () => result.SetSuccess(service.RenderServerImage(args.GetServiceType(), args.GetUrl(), args.GetLayerId(), args.GetMinX(), args.GetMinY(), args.GetMaxX(), args.GetMaxY(), args.GetCoordSystem(), args.GetImageType(), args.GetWidth(), args.GetHeight())), error => result.SetError(error));
            }

            private void checkForSoftwareUpdates_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new checkForSoftwareUpdates_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new checkForSoftwareUpdates_result();
                Answer(334891115, seqId, oprot, result, () => service.SetFlag(args.GetInstallCode(), args.GetVersion(), args.GetSilent()), null);
            }

            private void openCompliance_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new openCompliance_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new openCompliance_result();
                Answer(334893608, seqId, oprot, result, () => service.SetNumber(args.GetApplicationName(), args.GetApplicationVersion(), args.GetPid()), null);
            }

            private void closeCompliance_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new closeCompliance_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new closeCompliance_result();
                Answer(334894864, seqId, oprot, result, () => service.SetCount(args.GetApplicationName(), args.GetPid()), null);
            }

            private void checkIsCompliant_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new checkIsCompliant_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new checkIsCompliant_result();
                Answer(334891149, seqId, oprot, result, () => result.SetSuccess(service.IsValid(args.GetApplicationName())), null);
            }

            private void surrenderLicenseKeys_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new surrenderLicenseKeys_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new surrenderLicenseKeys_result();
                Answer(334893366, seqId, oprot, result, () => result.SetSuccess(service.MigrateLicenses(args.GetListOfLicenseKeys())), null);
            }

            private void getMXDepositInfo_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new getMXDepositInfo_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new getMXDepositInfo_result();
                Answer(334894373, seqId, oprot, result, () => result.Success(service.GetDepositInfo(args.GetProductName(), args.GetVersion())), error => result.Error(error));
            }

            private void navigateToMXDeposit_Process(int seqId, IProtocol iprot, IProtocol oprot)
            {
                var args = new navigateToMXDeposit_args();
                args.Read(iprot);
                iprot.ReadMessageEnd();
                var result = new navigateToMXDeposit_result();
                Answer(334893590, seqId, oprot, result, () => service.RecordEvent(args.GetProductName(), args.GetVersion(), args.GetDepositType(), args.GetId()), error => result.SetError(error));
            }
        }
    }
}

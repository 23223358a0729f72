using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using QualeRo;
using Stubs.Licensing;
using Xunit;
using TypeCode = QualeRo.TypeCode;

namespace Ixritra.Tests.Licensing {
	public sealed class LicensingProtocolTests : IDisposable {
		readonly RefusingLicensingService service = new RefusingLicensingService();
		readonly List<IDisposable> open = new List<IDisposable>();

		public void Dispose() {
			open.Reverse();
			open.ForEach(d => d.Dispose());
		}

		/// <summary>Serves the handler on a new named pipe and returns a protocol connected to it.</summary>
		Protocols Connect(LocalService.ILicensingService handler) {
			var host = new LicensingServiceHost(handler, "ixritra-test-" + Guid.NewGuid().ToString("N"));
			host.Start();
			open.Add(host);
			var pipe = new NamedPipeClientStream(host.PipeName);
			pipe.Connect(10000);
			var protocol = new Protocols(new PipeMessageTransport(pipe));
			open.Add(pipe);
			return protocol;
		}

		[Fact]
		public void TheClientsCallsReachTheServiceAndComeBackRefused() {
			using (var license = new LocalService.DualProtocolBase(Connect(service))) {
				license.SaveLicenseRecord("Install", "Full", "Core", "id1", new Dictionary<string, string> { { "k", "v" } }, new List<string> { "a.log" });
				Assert.Equal("", license.GetHostName());
				Assert.False(license.IsAuthenticated());
				Assert.False(license.IsLicensed());
				Assert.False(license.ValidateCredentials("Core", "9.9"));
				var signIn = license.ForceSignIn("Core", "9.9", new List<string> { "KEY-1" });
				Assert.False(signIn.GetReturnCode());
				Assert.Equal(RefusingLicensingService.Refusal, signIn.GetErrorMessage());
				var migration = license.MigrateLicenses(new List<string> { "KEY-1", "KEY-2" });
				Assert.False(migration.ReturnCode());
				Assert.False(license.GrantEntitlement("Core", "9.9", true).GetValid());
				Assert.Equal(RefusingLicensingService.Refusal, license.GetEntitlement("script.gs").GetErrorMsg());
				license.SetStatus("https://localhost/next");
			}
			Assert.Equal(new[] {
				"SaveLicenseRecord(Install, Full, Core, id1, {k=v}, [a.log])",
				"GetHostName()",
				"IsAuthenticated()",
				"IsLicensed()",
				"ValidateCredentials(Core, 9.9)",
				"ForceSignIn(Core, 9.9, [KEY-1])",
				"MigrateLicenses([KEY-1, KEY-2])",
				"GrantEntitlement(Core, 9.9, True)",
				"GetEntitlement(script.gs)",
				"SetStatus(https://localhost/next)",
			}, service.Calls);
		}

		[Fact]
		public void OneWayCallsDoNotWaitForAReply() {
			using (var license = new LocalService.DualProtocolBase(Connect(service))) {
				license.SignOut();
				license.ClearSession();
				Assert.False(license.IsActive());
			}
			Assert.Equal(new[] { "SignOut()", "ClearSession()", "IsActive()" }, service.Calls);
		}

		[Fact]
		public void UnknownRequestNameComesBackAsAnError() {
			var protocol = Connect(service);
			protocol.WriteMessageBegin(new MessageHeader("noSuchRequest", MessageType.Call, 7));
			protocol.WriteStructBegin(new StructHeader("args"));
			protocol.WriteFieldStop();
			protocol.WriteStructEnd();
			protocol.WriteMessageEnd();
			protocol.Flush();
			var reply = protocol.ReadMessageBegin();
			Assert.Equal(MessageType.Exception, reply.Type);
			Assert.Equal(7, reply.SeqId);
			Assert.Equal(ApplicationError.Kind.UnknownMethod, ApplicationError.Read(protocol).ErrorKind);
			Assert.Empty(service.Calls);
		}

		[Fact]
		public void ServiceErrorsAreThrownAtTheCaller() {
			using (var license = new LocalService.DualProtocolBase(Connect(new FailingService()))) {
				var error = Assert.Throws<QualeRoError>(() => license.IsAuthenticated());
				Assert.Equal("session expired", error.Reason());
				Assert.Equal(ApplicationError.Kind.InternalError, Assert.Throws<ApplicationError>(() => license.GrantEntitlement("Core", "1", false)).ErrorKind);
				Assert.Equal(ApplicationError.Kind.MissingResult, Assert.Throws<ApplicationError>(() => license.GetEntitlement("none")).ErrorKind);
			}
		}

		static Protocols InMemory(MemoryStream stream) {
			return new Protocols(new StreamTransport(stream, stream));
		}

		[Fact]
		public void FieldsOfUnknownIdOrWrongTypeAreSkipped() {
			var stream = new MemoryStream();
			var writer = InMemory(stream);
			writer.WriteFieldBegin(new FieldHeader("unknown", TypeCode.List, 9));
			writer.WriteListBegin(new ListHeader(TypeCode.String, 2));
			writer.WriteString("a");
			writer.WriteString("b");
			writer.WriteFieldBegin(new FieldHeader("reason", TypeCode.I32, 1));
			writer.WriteI32(5);
			writer.WriteFieldBegin(new FieldHeader("extraInfo1", TypeCode.String, 2));
			writer.WriteString("kept");
			writer.WriteFieldStop();
			writer.Flush();
			stream.Position = 0;

			var error = new QualeRoError();
			error.Read(InMemory(stream));
			Assert.False(error.isSet.invariantReason);
			Assert.Equal("kept", error.ExtraInfo1());
			Assert.Equal(stream.Length, stream.Position);
		}

		[Fact]
		public void NestingPastTheDepthLimitThrows() {
			var stream = new MemoryStream();
			var writer = InMemory(stream);
			for (int i = 0; i <= Protocol.RecursionLimit; i++)
				writer.WriteFieldBegin(new FieldHeader("nested", TypeCode.Struct, 1));
			writer.Flush();
			stream.Position = 0;
			Assert.Throws<ProtocolException>(() => new QualeRoError().Read(InMemory(stream)));
		}

		/// <summary>A handler whose calls fail, to follow errors back to the caller.</summary>
		sealed class FailingService : LocalService.ILicensingService {
			static QualeRoError Expired() { var e = new QualeRoError(); e.Reason("session expired"); return e; }
			public bool IsAuthenticated() => throw Expired();
			public Entitlement GrantEntitlement(string name, string value, bool flag) => throw Expired();
			public Entitlement GetEntitlement(string name) => null;
			public bool IsLicensed() => throw new NotSupportedException();
			public bool IsActive() => throw new NotSupportedException();
			public bool ValidateCredentials(string name, string value) => throw new NotSupportedException();
			public ForceSignIn ForceSignIn(string name, string value, List<string> licenseKeys) => throw new NotSupportedException();
			public void ClearSession() => throw new NotSupportedException();
			public void SignOut() => throw new NotSupportedException();
			public string GetUserName() => throw new NotSupportedException();
			public string GetServerVersion() => throw new NotSupportedException();
			public string GetHostName() => throw new NotSupportedException();
			public int GetLicenseCount() => throw new NotSupportedException();
			public int CountRights(string name, Dictionary<string, List<string>> values) => throw new NotSupportedException();
			public int CountEntitlements(string name, Dictionary<string, List<string>> values) => throw new NotSupportedException();
			public Ticket RequestTicket(string name, Dictionary<string, List<string>> values) => throw new NotSupportedException();
			public Rights GetRights(string name) => throw new NotSupportedException();
			public string GetLicenseKey(string name, string value) => throw new NotSupportedException();
			public bool CheckEntitlement(string name, string value, string option) => throw new NotSupportedException();
			public void SaveLicenseRecord(string name, string value, string option, string detail, Dictionary<string, string> properties, List<string> items) => throw new NotSupportedException();
			public void CountRights(string name, Dictionary<string, string> properties) => throw new NotSupportedException();
			public string GetMachineId() => throw new NotSupportedException();
			public string GetSessionId() => throw new NotSupportedException();
			public string GetUserSetting(string name) => throw new NotSupportedException();
			public void SetStatus(string name) => throw new NotSupportedException();
			public RunPermission GetRunPermission(string name, string value, string option) => throw new NotSupportedException();
			public byte[] RenderServerImage(string type, string url, string layerId, double minx, double miny, double maxx, double maxy, string coordSystem, string imageType, int width, int height) => throw new NotSupportedException();
			public void SetFlag(string name, string value, bool flag) => throw new NotSupportedException();
			public void SetNumber(string name, string value, int number) => throw new NotSupportedException();
			public void SetCount(string name, int count) => throw new NotSupportedException();
			public bool IsValid(string name) => throw new NotSupportedException();
			public LicenseMigration MigrateLicenses(List<string> licenseKeys) => throw new NotSupportedException();
			public MXDepositInfo GetDepositInfo(string name, string value) => throw new NotSupportedException();
			public void RecordEvent(string name, string value, string option, string detail) => throw new NotSupportedException();
		}
	}
}

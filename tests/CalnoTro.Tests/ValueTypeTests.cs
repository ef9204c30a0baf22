/*
 * Checks the interface value types: copies from null or nullable sources, equality by content, and
 * the ToString layout of the type name with its fields in braces. It also checks that a
 * DeviceException keeps its class, message and stack trace text through a BinaryFormatter round
 * trip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using Epic.ESignature.Interfaces;
using Xunit;

namespace CalnoTro.Tests
{
    public class ValueTypeTests
    {
        [Fact]
        public void SignatureAndUserActionDataCopyCompareAndPrint()
        {
            var signature = new SignatureData("image", "auth");
            Assert.Equal(signature, new SignatureData((SignatureData?)signature));
            Assert.True(signature != new SignatureData("image", "other"));
            Assert.Equal("Epic.ESignature.Interfaces.SignatureData{, }", new SignatureData(null).ToString());

            // Copying from null gives ClearAndStayActive with no data. No data and an empty
            // SignatureData differ.
            Assert.Equal(new UserActionData(UserAction.ClearAndStayActive), new UserActionData(null));
            Assert.True(new UserActionData(UserAction.Accept) != new UserActionData(UserAction.Accept, new SignatureData(null)));
            Assert.True(new UserActionData(UserAction.Accept, signature) == new UserActionData(UserAction.Accept, new SignatureData("image", "auth")));
            Assert.Equal("Epic.ESignature.Interfaces.UserActionData{Next, null}", new UserActionData(UserAction.Next).ToString());
        }

        [Fact]
        public void FieldInfoDeviceInfoReconstructionDataAndDoActionCopyCompareAndPrint()
        {
            var field = new SignatureFieldInfo(null);
            Assert.Equal("Epic.ESignature.Interfaces.SignatureFieldInfo{False, False, 74, 350, }", field.ToString());
            Assert.True(field != new SignatureFieldInfo(true, false, 74, 350));
            Assert.Equal(new ReconstructionData(null), new ReconstructionData("", 74, 350));

            // A single name also fills the second field, and the copy below prints pad twice even
            // though its second argument was empty.
            Assert.Equal(new DeviceInfo("pad"), new DeviceInfo("pad", "pad"));
            Assert.Equal("Epic.ESignature.Interfaces.DeviceInfo{pad, pad, 1, }", new DeviceInfo(new DeviceInfo("pad", "", "1")).ToString());

            var arguments = new List<string> { "a" };
            var action = new DoAction("run", arguments);
            var copy = new DoAction(action);
            // The list changes after both constructions. The original prints [a,b], so it keeps
            // the caller's list; the copy no longer equals it, so it kept the list as it was when
            // copied.
            arguments.Add("b");
            Assert.Equal("Epic.ESignature.Interfaces.DoAction{run, [a,b]}", action.ToString());
            Assert.True(copy != action);
            Assert.Equal(new DoAction("run", new string[0]), new DoAction("run"));
        }

        [Fact]
        public void DeviceStatusComparesStateMessageAndClassOnly()
        {
            var timeout = new DeviceStatus(ConnectionState.Connected, ExceptionClass.FATAL, "Timeout", new Exception("one"));
            // Equality counts state, class and message only. Different inner exceptions still
            // compare equal.
            Assert.Equal(timeout, new DeviceStatus(ConnectionState.Connected, ExceptionClass.FATAL, "Timeout", new Exception("two")));
            Assert.NotEqual(timeout, new DeviceStatus(ConnectionState.Connected, ExceptionClass.TemporaryCommunicationsError, "Timeout"));
            Assert.NotEqual(timeout, new DeviceStatus(ConnectionState.Connected));
            Assert.Equal("Epic.ESignature.Interfaces.DeviceStatus{NotConnected, null}", new DeviceStatus(null).ToString());
        }

        [Fact]
        public void ADeviceExceptionKeepsItsClassAndTraceThroughSerialization()
        {
            var exception = new DeviceException(ExceptionClass.InvalidRequestError, "bad");
            var formatter = new BinaryFormatter();
            var stream = new MemoryStream();
            formatter.Serialize(stream, exception);
            stream.Position = 0;
            var copy = (DeviceException)formatter.Deserialize(stream);

            PropertyInfo trace = typeof(DeviceException).GetProperty("StackTraceStringOverride", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.Equal(ExceptionClass.InvalidRequestError, copy.ExceptionClass);
            Assert.Equal("bad", copy.Message);
            Assert.Equal(trace.GetValue(exception), trace.GetValue(copy));
            // The exception is never thrown, yet its trace names this test method, so that text is
            // taken at construction and survives serialization.
            Assert.Contains(nameof(ADeviceExceptionKeepsItsClassAndTraceThroughSerialization), (string)trace.GetValue(copy));
        }
    }
}

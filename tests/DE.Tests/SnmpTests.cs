/*
 * Runs maps whose SNMP jobs talk to a local agent and checks the values read, the walk, the set
 * and the result codes of failures. The last test binds its own UDP agent and holds back its
 * replies, to check that a reply arriving after its request timed out is not matched to the next
 * request.
 */
using Xunit;

namespace DE.Tests;

// The SNMP jobs of a -sapi map (SnmpApi, SnmpSession), against the snmpd agent .ci/run starts on 127.0.0.1
// (tests/snmpd.conf: read community public, write community private), or a test's own agent on 127.0.0.3.
public class SnmpTests
{
    [Fact]
    public void MapGetsWalksAndSetsValuesOfTheAgent()
    {
        // Reads three values, walks a subtree, sets a contact through a separate session with the
        // write community, then reads the contact back.
        var run = new Launcher().Sapi("""
            var out = java.lang.System.out;
            var snmp = mapi.GetApi("snmpapi");
            out.println("session " + snmp.StartSession("127.0.0.1", "public"));
            var oids = new java.util.Vector(); oids.addElement("1.3.6.1.2.1.1.1.0"); oids.addElement("1.3.6.1.2.1.1.5.0"); oids.addElement("1.3.6.1.2.1.1.6.0");
            var x = snmp.Get(oids, "SystemNames");
            mapi.LogXMLEntity(x);
            out.println("get " + x.GetAttribute("1.3.6.1.2.1.1.5.0") + " | " + x.GetAttribute("1.3.6.1.2.1.1.6.0") + " | " + (x.GetAttribute("1.3.6.1.2.1.1.1.0").length() > 0));
            var root = new java.util.Vector(); root.addElement("1.3.6.1.2.1.1");
            var walk = snmp.GetNext(root, "SystemWalk");
            var e = walk.GetEntities(); var outside = 0; var rows = 0;
            while (e.hasMoreElements()) { rows++; if (!e.nextElement().GetAttributeNames().nextElement().startsWith("_1.3.6.1.2.1.1.")) outside++; }
            out.println("walk " + (rows > 7) + " outside " + outside);
            var contact = "noc-" + java.lang.System.currentTimeMillis() + "@de.example";
            var so = new Array(); so[0] = "1.3.6.1.2.1.1.4.0";
            var sv = new Array(); sv[0] = new com.peltevik.api.snmp.SnmpOctetString(contact);
            new com.peltevik.api.snmp.SnmpSession("private", 1, 2000).set("127.0.0.1", so, sv);
            var v = new java.util.Vector(); v.addElement("1.3.6.1.2.1.1.4.0");
            out.println("set " + contact.equals(snmp.Get(v, "Contact").GetAttribute("1.3.6.1.2.1.1.4.0")));
            """);
        Assert.Equal(0, run.ExitCode);
        // The walk must give more than seven rows, none named outside the subtree asked for.
        Assert.Contains("session true\nget de-snmp-test | DE test rack | true\nwalk true outside 0\nset true\n", run.Out);
        // LogXMLEntity has put the fetched values into the result XML.
        Assert.Contains("de-snmp-test", run.Result());
    }

    [Fact]
    public void MissingOidAndSilentAddressGiveTheCodesErrors()
    {
        var run = new Launcher().Sapi("""
            var out = java.lang.System.out;
            var snmp = mapi.GetApi("snmpapi");
            snmp.StartSession("127.0.0.1", "public");
            var v = new java.util.Vector(); v.addElement("1.3.6.1.2.1.1.5.0"); v.addElement("1.3.6.1.2.1.1.99.0");
            var x = snmp.Get(v, "Missing");
            out.println("missing " + x.getInterestingMessage() + " rc=" + x.retcode);
            snmp.StartSession("127.0.0.2", "public", 0, 500);
            x = snmp.Get(v, "NoAgent");
            out.println("silent " + x.getInterestingMessage() + " rc=" + x.retcode);
            """);
        // An unknown oid gives code 12 with its message; the address where no agent listens gives
        // OPERATION_TIMED_OUT, code 16.
        Assert.Contains("missing There is no such variable name in this MIB. rc=12\nsilent OPERATION_TIMED_OUT rc=16\n", run.Out);
    }

    [Fact]
    public void AReplyThatComesAfterTheTimeoutIsNotTakenForTheNextOid()
    {
        // an agent on 127.0.0.3 that answers the first request only once the second has come (the session
        // gave up on the first), each reply naming the oid asked
        using var agent = new System.Net.Sockets.UdpClient(new System.Net.IPEndPoint(System.Net.IPAddress.Parse("127.0.0.3"), 161));
        // LongRunning gives the blocking Receive calls a thread of their own rather than a pool
        // thread.
        var replies = Task.Factory.StartNew(() =>
        {
            System.Net.IPEndPoint from = null;
            // Both requests are received before anything is sent, so the first reply comes only
            // after the session has moved on to the second oid.
            byte[] first = agent.Receive(ref from), second = agent.Receive(ref from);
            foreach (byte[] req in new[] { first, second })
            {
                // Each request is sent back with its first 0xA0 byte changed to 0xA2, so every
                // reply carries the oid it was asked for.
                req[Array.IndexOf(req, (byte)0xA0)] = 0xA2;
                agent.Send(req, req.Length, from);
            }
        }, TaskCreationOptions.LongRunning);
        var run = new Launcher().Map("""
            var oids = new Array(); oids[0] = "1.3.6.1.2.1.1.5.0"; oids[1] = "1.3.6.1.2.1.1.6.0";
            var r = new com.peltevik.api.snmp.SnmpSession("public", 0, 1000).get("127.0.0.3", oids, true);
            java.lang.System.out.println("second " + r[1].getName());
            """);
        // Waiting also rethrows any failure of the agent task.
        replies.Wait();
        // The second result must name the second oid, which it would not if the late reply to the
        // first had been taken for it.
        Assert.Contains("second 1.3.6.1.2.1.1.6.0\n", run.Out);
    }
}

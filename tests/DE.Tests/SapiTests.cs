/*
 * Runs -sapi maps end to end and checks the exit code, console output, result XML and the
 * audit.log in the work directory. After an exception, it also checks the jserror.xml file. The
 * first test builds a small tree of XML entities, logs messages, writes and reads a text file, and
 * expects each piece in the result. The other tests cover a map that throws, an args file that is
 * absent or lacks outputFile, and start and stop scripts given with -sa and -so. With -safail and
 * -sofail added, those custom scripts leave no trace and the run still exits 0.
 */
using Xunit;

namespace DE.Tests;

// The simple-API run (-sapi): MapApi's start and end, the result XML and the audit log.
public class SapiTests
{
    [Fact]
    public void MapRunEndsInResultXmlAndAuditLog()
    {
        // GetEntities("Printers/Queue") follows the path through the Printers child and matches
        // only the two Queue entities, not the Driver, so n counts to 2 and the log gets queues=2.
        var run = new Launcher().Sapi("""
            var printer = mapi.idata.GetIncidentArg("printer");
            mapi.DebugPrint("debug: app=" + mapi.GetAppName() + " printer=" + printer + " host=" + mapi.GetHostId());
            var e = mapi.CreateXMLEntity("PrinterCheck");
            e.AddAttribute("printer", printer);
            e.SetInteresting("PRINTER_OFFLINE");
            var queues = mapi.CreateXMLEntity("Printers");
            queues.AddEntity(mapi.CreateXMLEntity("Driver"));
            queues.AddEntity(mapi.CreateXMLEntity("Queue"));
            queues.AddEntity(mapi.CreateXMLEntity("Queue"));
            e.AddEntity(queues);
            var found = e.GetEntities("Printers/Queue"), n = 0;
            while (found.hasMoreElements()) { found.nextElement(); n++; }
            mapi.LogMessage("queues=" + n, false);
            mapi.LogXMLEntity(e);
            mapi.AddAuditLogEntry("checked printer " + printer);
            mapi.LogMessage("prop=" + mapi.GetProperty("product.name", "none") + " cat=" + mapi.bind("getGeneralInfo", "dflt"), false);
            var tf = mapi.GetApi("textfile");
            tf.OpenWrite("notes.txt", false);
            tf.Writeln("printer " + printer);
            tf.Close();
            tf.OpenRead("notes.txt");
            mapi.LogMessage("read back: " + tf.Readln(), false);
            tf.Close();
            """);
        Assert.Equal(0, run.ExitCode);
        Assert.Contains("debug: app=Printer Check printer=LaserJet 5 host=host42", run.Out);
        string xml = run.Result();
        // SetInteresting is expected to add ISINTERESTING="YES" with the given code as ANNOTATION,
        // and AddAttribute to turn into a child element named after the attribute.
        Assert.Contains("<PrinterCheck ISINTERESTING=\"YES\" ANNOTATION=\"PRINTER_OFFLINE\">", xml);
        Assert.Contains("<printer>LaserJet 5</printer>", xml);
        Assert.Contains("<msg>queues=2</msg>", xml);
        // bind is expected to give the getGeneralInfo message text; the same text is also expected
        // in audit.log.
        Assert.Contains("<msg>prop=Peltevik DE cat=Retrieved general system information</msg>", xml);
        Assert.Contains("<msg>read back: printer LaserJet 5</msg>", xml);
        string audit = File.ReadAllText(Path.Combine(run.WorkDir, "audit.log"));
        Assert.Contains("Retrieved general system information", audit);
        Assert.Contains("checked printer LaserJet 5", audit);
    }

    [Fact]
    public void ThrowingMapEndsInEndMapFailedWithJsErrorXml()
    {
        var run = new Launcher().Sapi("var e = mapi.CreateXMLEntity(\"BeforeCrash\");\nmapi.LogXMLEntity(e);\nvar n = java.lang.Integer.parseInt(\"notanumber\");\nmapi.LogMessage(\"not reached\", false);\n");
        Assert.Equal(1, run.ExitCode);
        string err = run.Result("jserror.xml");
        Assert.Contains("<Line_Number>3</Line_Number>", err);
        Assert.Contains("<Error>java.lang.NumberFormatException: notanumber</Error>", err);
        // Statements after the throw never run, yet the result XML is still written, without the
        // unreached message.
        Assert.DoesNotContain("not reached", run.Result());
    }

    [Fact]
    public void MissingOrIncompleteArgsFileGivesTheCodesError()
    {
        var missing = new Launcher();
        // No args file is written to this launcher's work directory before the run.
        missing.Run(null, "-installpath", Launcher.Install, "-sapi", "-defobj", "mapi", "-mp", missing.Write("map.mcm", "mapi.LogMessage(\"x\", false);\n"));
        Assert.Equal(1, missing.ExitCode);
        // The message names the work directory's args path, and its two spaces after the colon
        // must match exactly.
        Assert.Contains("FATAL ERROR:  Cannot open args file : " + missing.WorkDir + "/args", missing.Out);

        var partial = new Launcher();
        // This file has the [Args] section but no outputFile field, which is enough to fail the
        // run with a message naming that field.
        partial.Write("args", "[Args]\nmetaframeID=MF100\n");
        partial.Run(null, "-installpath", Launcher.Install, "-sapi", "-defobj", "mapi", "-mp", partial.Write("map.mcm", "mapi.LogMessage(\"x\", false);\n"));
        Assert.Equal(1, partial.ExitCode);
        Assert.Contains("Field outputFile is missing from the args file", partial.Out);
    }

    [Fact]
    public void CustomStartAndStopScriptsRunAndFailedOnesFallBackToTheBuiltins()
    {
        string scripts = Directory.CreateTempSubdirectory("de-scripts").FullName;
        string start = Path.Combine(scripts, "start.mcm"), stop = Path.Combine(scripts, "stop.mcm");
        // The custom start script must create mapi itself and call BeginMap with the first two
        // script arguments; the custom stop script must call EndMap, or the result would not
        // close.
        File.WriteAllText(start, "mapi = com.peltevik.api.MapApi.Create();\nmapi.BeginMap(com.peltevik.JSInterp.JS.argv[0], com.peltevik.JSInterp.JS.argv[1]);\nmapi.DebugPrint(\"custom start ran\");\n");
        File.WriteAllText(stop, "mapi.LogMessage(\"custom stop ran\", false);\nmapi.EndMap();\n");
        string map = "mapi.LogMessage(\"map ran\", false);\n";

        var custom = new Launcher().Sapi(map, "-sa", start, "-so", stop);
        Assert.Equal(0, custom.ExitCode);
        Assert.Contains("custom start ran", custom.Out);
        Assert.Contains("<msg>custom stop ran</msg>", custom.Result());

        // The same scripts are passed with both fail flags; the assertions expect neither custom
        // message, while the map's own message still reaches the result.
        var fallback = new Launcher().Sapi(map, "-sa", start, "-so", stop, "-safail", "-sofail");
        Assert.Equal(0, fallback.ExitCode);
        Assert.DoesNotContain("custom start ran", fallback.Out);
        string xml = fallback.Result();
        Assert.Contains("<msg>map ran</msg>", xml);
        Assert.DoesNotContain("custom stop ran", xml);
    }
}

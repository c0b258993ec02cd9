/*
 * Writes three guide pages and a text file into the guides folder of the launcher's own install,
 * runs a -sapi map that queries the offline search with |, &, minus and brackets, and checks the
 * hits logged into the result XML. It also checks the error from a malformed query and the link
 * written into the results page.
 */
using Xunit;

namespace DE.Tests;

// The offline guide search (OfflineSearchApi over the guide pages, SearchQueryParser).
public class GuideSearchTests
{
    [Fact]
    public void MapSearchesTheGuidePagesWithAQuery()
    {
        var run = new Launcher();
        string guides = Path.Combine(run.OwnInstall(), "wwwroot/guides");
        Directory.CreateDirectory(guides);
        File.WriteAllText(Path.Combine(guides, "printer.htm"), "<html>Printer setup: install the printer driver, print a test page</html>");
        File.WriteAllText(Path.Combine(guides, "network.html"), "<html>Network: check the cable and the driver of the network card</html>");
        File.WriteAllText(Path.Combine(guides, "email.htm"), "<html>E-mail: set up the mail account; no driver needed</html>");
        // Holds the searched words but is never in the expected hits, so only .htm and .html files
        // count as guide pages.
        File.WriteAllText(Path.Combine(guides, "notes.txt"), "driver printer (not a page)");
        run.Sapi("""
            var os = mapi.GetApi("offlinesearchapi");
            mapi.LogMessage("found " + os.Search("(printer | network) & -(cable & card)"), false);
            mapi.LogMessage("found " + os.Search("-mail driver"), false);
            mapi.LogMessage("or after a false and: " + os.Search("cable & card | printer"), false);
            mapi.LogMessage("or not: " + os.Search("mail | -driver") + os.Search("cable | -mail"), false);
            mapi.LogMessage("found " + os.Search("mail | printer & -network"), false);
            try { os.Search("printer & ()"); } catch (e) { mapi.LogMessage("malformed: " + e, false); }
            """);
        string xml = run.Result();
        // the result XML turns [ and ] into spaces (MetaFrame.AddItem)
        Assert.Contains("<msg>found  printer.htm </msg>", xml);
        Assert.Contains("<msg>found  email.htm, printer.htm </msg>", xml);
        // a minus takes only the term after it
        Assert.Contains("<msg>found  network.html, printer.htm </msg>", xml);
        // network has cable and card and printer matches after the or, so a false and on printer
        // does not stop the or from matching.
        Assert.Contains("<msg>or after a false and:  network.html, printer.htm </msg>", xml);
        Assert.Contains("<msg>or not:  email.htm  network.html, printer.htm </msg>", xml);
        // an empty bracket pair: evalExpression reads the first character of an empty expression
        Assert.Contains("<msg>malformed: java.lang.Exception: System.IndexOutOfRangeException", xml);
        // The search also writes a results page linking each hit.
        Assert.Contains("<a href=\"email.htm\">", File.ReadAllText(Path.Combine(guides, "offline_search_results.html")));
    }
}

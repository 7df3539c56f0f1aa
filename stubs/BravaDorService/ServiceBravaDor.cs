// Stand-in for the customer's BravaDor web service (WCF BasicHttpBinding, SOAP 1.1 over HTTPS): it
// answers CheckApplicationAvailable and GetApplication at /BravaDorService/BravaDorService from
// the APK files of one folder, each named <NomApp>_<VersionApp>.apk.
//   dotnet BravaDorService.dll --dossier <folder> --urls "https://127.0.0.1:400;https://127.0.0.1:41000"
// Its certificate is the one setup.sh makes for sr.app-service.example.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;

namespace Stubs.BravaDorService;

public static class ServiceBravaDor
{
    static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
    static readonly XNamespace Tempuri = "http://tempuri.org/";
    static readonly XNamespace Contrat = "http://schemas.datacontract.org/2004/07/QueryResultModel";
    static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";

    public static void Main(string[] args) => Demarrer(args).WaitForShutdown();

    public static WebApplication Demarrer(params string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Configuration["Kestrel:Certificates:Default:Path"] ??= "/etc/ssl/bravador/sr.app-service.example.crt";
        builder.Configuration["Kestrel:Certificates:Default:KeyPath"] ??= "/etc/ssl/bravador/sr.app-service.example.key";
        builder.Configuration["Logging:LogLevel:Default"] ??= "Warning";
        var app = builder.Build();
        var dossier = Path.GetFullPath(app.Configuration["dossier"] ?? ".");
        app.MapPost("/BravaDorService/BravaDorService", async (HttpContext contexte) =>
        {
            var corps = (await XDocument.LoadAsync(contexte.Request.Body, LoadOptions.None, contexte.RequestAborted))
                .Root.Element(Soap + "Body").Elements().First();
            // The operation is chosen from the body's first element and the SOAPAction header is
            // not read, unlike WCF, which dispatches on the action.
            var operation = corps.Name.LocalName;
            var typeOS = (string)corps.Element(Tempuri + "typeOS");
            object resultat = operation switch
            {
                "CheckApplicationAvailable" => Applications(dossier, typeOS).Select(f => Application(f, false)),
                "GetApplication" => Applications(dossier, typeOS)
                    .Where(f => Path.GetFileName(f) == (string)corps.Element(Tempuri + "nomApp"))
                    .Select(f => (object)Application(f, true).Elements()).FirstOrDefault() ?? new XAttribute(Xsi + "nil", true),
                _ => null,
            };
            // An unknown operation gets a bare 400 here, where a WCF service answers with a SOAP
            // fault.
            if (resultat == null) return Results.BadRequest();
            var reponse = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap),
                new XElement(Soap + "Body",
                    new XElement(Tempuri + (operation + "Response"),
                        new XElement(Tempuri + (operation + "Result"),
                            new XAttribute(XNamespace.Xmlns + "a", Contrat), new XAttribute(XNamespace.Xmlns + "i", Xsi), resultat))));
            return Results.Text(reponse.ToString(SaveOptions.DisableFormatting), "text/xml; charset=utf-8");
        });
        app.Start();
        return app;
    }

    static string[] Applications(string dossier, string typeOS) =>
        typeOS == "Droid" ? Directory.GetFiles(dossier, "*_*.apk").OrderBy(f => f).ToArray() : Array.Empty<string>();

    /// <summary>A BravaDorApp, its members in alphabetical order as the data contract wants.</summary>
    static XElement Application(string fichier, bool avecApk)
    {
        var nom = Path.GetFileNameWithoutExtension(fichier);
        var separateur = nom.LastIndexOf('_');
        return new XElement(Contrat + "BravaDorApp",
            avecApk ? new XElement(Contrat + "ApkApp", Convert.ToBase64String(File.ReadAllBytes(fichier)))
                    : new XElement(Contrat + "ApkApp", new XAttribute(Xsi + "nil", true)),
            new XElement(Contrat + "DateApp", File.GetLastWriteTime(fichier)),
            new XElement(Contrat + "Extension", ".apk"),
            new XElement(Contrat + "NomApp", nom[..separateur]),
            new XElement(Contrat + "NomComplet", Path.GetFileName(fichier)),
            new XElement(Contrat + "TypeOS", "Droid"),
            new XElement(Contrat + "VersionApp", nom[(separateur + 1)..]));
    }
}

// Example host: does the host shell's part with the stand-ins (container, session manager read
// from a host XML file, region manager), then uses the support manager as a caller would.
// Usage: Example.exe <host.xml> <output.zip> <name> <e-mail> <description> [additional files...]
using System;
using System.Linq;
using Prism.Ioc;
using Prism.Regions;
using torneTec.SessionManager;
using torneTec.SessionManager.Interfaces;
using torneTec.SupportManager;
using torneTec.SupportManager.Modules;

internal static class Program
{
    private static int Main(string[] args)
    {
        if (args.Length < 5)
        {
            Console.Error.WriteLine("Usage: Example.exe <host.xml> <output.zip> <name> <e-mail> <description> [additional files...]");
            return 1;
        }

        var container = new Container();
        ContainerLocator.SetContainerExtension(container);
        container.RegisterInstance(typeof(ISessionManager), new XmlSessionManager(args[0]));
        container.RegisterInstance(typeof(IRegionManager), new RegionManager());

        // OnInitialized shows the WPF wizard, which runs on Windows only.
        new SupportManagerModule().RegisterTypes(container);

        var supportManager = container.Resolve<SupportManager>();
        supportManager.Initialize(container.Resolve<ISessionManager>());
        supportManager.ProductVersion = typeof(SupportManager).Assembly.GetName().Version.ToString();
        supportManager.UserInformation.Name = args[2];
        supportManager.UserInformation.EMail = args[3];
        supportManager.UserInformation.Description = args[4];
        foreach (var file in args.Skip(5))
        {
            supportManager.AdditionalFiles.Add(file);
        }

        foreach (var group in supportManager.InformationGroups)
        {
            Console.WriteLine("{0} [{1}]", group.DisplayName, group.IsSelected);
            foreach (var category in group.Categories)
            {
                Console.WriteLine("  {0} [{1}]", category.DisplayName, category.IsSelected);
                foreach (var information in category.SupportInformations)
                {
                    Console.WriteLine("    {0} [{1}]", information.DisplayName, information.IsSelected);
                }
            }
        }

        supportManager.SaveInformation(args[1]);
        Console.WriteLine("Saved: " + args[1]);
        return 0;
    }
}

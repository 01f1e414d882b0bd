// log4net reads its settings from the program's configuration file.
[assembly: log4net.Config.XmlConfigurator(Watch = true)]

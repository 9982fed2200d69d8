// log4net reads its configuration from the running program's .config file the first time a
// logger of this library is asked for.
[assembly: log4net.Config.XmlConfigurator]

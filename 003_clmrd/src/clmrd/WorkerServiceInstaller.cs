using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

/// <summary>
/// Installs WorkerService as a service; InstallUtil runs it (clmrd --install, /u uninstalls).
/// </summary>
[RunInstaller(true)]
public class WorkerServiceInstaller : Installer
{
	public WorkerServiceInstaller()
	{
		ServiceProcessInstaller processInstaller = new ServiceProcessInstaller();
		processInstaller.Account = ServiceAccount.LocalSystem;
		ServiceInstaller serviceInstaller = new ServiceInstaller();
		serviceInstaller.ServiceName = WorkerService.DefaultServiceName;
		Installers.Add(processInstaller);
		Installers.Add(serviceInstaller);
	}
}

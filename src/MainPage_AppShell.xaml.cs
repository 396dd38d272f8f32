/*
 * Shell storing itself in Global.appShell; navBar builds a new TabBar on each read.
 */
using Microsoft.Maui.Controls;

namespace Raltetor;

public partial class MainPage_AppShell : Shell, IAppShell
{
	public MainPage_AppShell()
	{
		InitializeComponent();

		Global.appShell = this;
	}

	public TabBar navBar => new TabBar();
}

/*
 * Shell that registers itself in Global.appShell once its XAML loads.
 */
using Microsoft.Maui.Controls;

namespace Raltetor;

public partial class DefaultShell : Shell, IAppShell
{
	public DefaultShell()
	{
		InitializeComponent();

		Global.appShell = this;
	}

	public TabBar navBar => new TabBar();
}

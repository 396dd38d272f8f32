/*
 * Settings page that hands each button click to a SettingsPageController, which is created with
 * this page as its view.
 */
using Raltetor.ViewController;
using Raltetor.ViewInterfaces;
using Microsoft.Maui.Controls;
using System;
using Microsoft.Maui.Graphics;

namespace Raltetor;

public partial class SettingsPage : ContentPage, ISettingsPage
{
	SettingsPageController controller;


	public SettingsPage()
	{
		InitializeComponent();

		controller = new SettingsPageController( this );
	}


	public void PasswordChangeButton_Clicked(object sender, EventArgs e)
	{
		controller.ChangePassword();
	}


	public void DeleteAccountButton_Clicked(object sender, EventArgs e)
	{
		controller.DeleteAccount();
	}


	public void LogoutButtonClicked(object sender, EventArgs e)
	{
		controller.ResetUser();
		// Navigation runs only after ResetUser has returned, so logout resets the user first.
		controller.ReturnToMainPage();
	}
}

/*
 * User preferences plus LastSynced, which ContentManager compares with SYNC_DAYS_AGO to decide
 * when to pull content.
 */
using System;
namespace TorroMex.Rentera.Rc.Core.Model
{
	public class SettingsConfig
    {
		public bool ShowIntro { get; set; }

		public bool PushNotifications { get; set; }

		public string SelectedLanguage { get; set; }

		public DateTime LastSynced { get; set; }
    }
}

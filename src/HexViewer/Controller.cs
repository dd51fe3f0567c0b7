using System;

namespace HexViewer
{
	/// <summary>
	/// Holds the shared user settings and sets up and prunes the daily log files.
	/// </summary>
	static class Controller
	{
		private static Settings m_userSettings = new Settings();
		public static Settings userSettings {
			get { return m_userSettings; }
			set { m_userSettings = value; }
		}

		public static string ApplicationName = "Binary Viewer";

		public static void CleanupLogFiles()
		{
			// Flushing first writes any buffered entries before files in the folder are removed.
			LogServices.Log.Flush();

			//get the application temp folder, 
			// >> I make sure that I always have the same name folder for logfiles accross differents applications.
			string logFolder = System.IO.Path.GetTempPath() + Controller.ApplicationName + "_Log\\";

			// Directory.GetFiles throws if the log folder is missing, so InitialzeLog must run
			// first to create it.
			string[] Files = System.IO.Directory.GetFiles(logFolder);

			for (int i = 0; i < Files.Length; i++) {
				//Get the file creation date. 
				//When the daily log is created, 
				//	it has the current year, month and day from the computer.
				//It means that I can delete ever any logfile that is older than the user preference.
				DateTime creationTime = System.IO.File.GetCreationTime(Files[i]);
				// A file is deleted once its creation time plus LogHistoryInDays lies in the past;
				// with 7 days, a log created on the 1st at 09:00 goes on the first cleanup after
				// the 8th at 09:00.
				if (creationTime.AddDays(userSettings.LogHistoryInDays).Subtract(System.DateTime.Now).TotalSeconds < 0) {
					//Delete all logs that are older than the user settings time
					LogServices.Log.LogThis("Deleting log file: " + Files[i] + "because is older than " + userSettings.LogHistoryInDays + ".", LogServices.eloglevel.debug);
					System.IO.File.Delete(Files[i]);
				}
			}
		}

		public static void InitialzeLog()
		{
			//Create the log folder if it does not exist
			string logFolder = System.IO.Path.GetTempPath() + Controller.ApplicationName + "_Log\\";
			if (!System.IO.Directory.Exists(logFolder)) {
				System.IO.Directory.CreateDirectory(logFolder);
			}

			//Set basic log properties
			new LogServices.Log().Init();

			//Set the log profile to custom
			//Set the path for the log file
			LogServices.Log.LogPath = logFolder + Controller.ApplicationName + "_Log" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + ".txt";
			LogServices.Log.Profile = LogServices.elogprofile.custom;
			LogServices.Log.ProcessName = "IMAP-Agent";
			LogServices.Log.LogLevel = LogServices.eloglevel.debug;
			LogServices.Log.LogWhere = LogServices.elogwhere.file;
			LogServices.Log.LogName = logFolder + Controller.ApplicationName + "_Log" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + ".txt";
			LogServices.Log.LogQuotaFormat = LogServices.elogquotaformat.size;
			LogServices.Log.LogSizeMax = 2000;
			LogServices.Log.LogPeriod = LogServices.elogperiod.day;
			LogServices.Log.LogNameFormat = LogServices.elognameformat.simple;
			// The header is written after the path and level are set, so it goes to today's file.
			LogServices.Log.LogHeader(Controller.ApplicationName + " Start", LogServices.elogheaderlevel.info);
		}


	}
}

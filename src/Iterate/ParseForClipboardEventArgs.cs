/*
 * Carries text to be parsed for the clipboard as event data, and provides static file-system
 * helpers: listing drives, directories and files, turning a mapped drive into its network path,
 * and reading a log file into RawListItem rows. The two log readers hand lines to a
 * DelegateCallbackMethod callback, either in batches or as one final list. They report failures to
 * that callback as a null list plus the exception instead of throwing. ReadAddedLinesOfLogFile
 * works incrementally: the caller keeps LastStreamSize between calls, so each call reads only text
 * added since the previous one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Iterate
{
    public class ParseForClipboardEventArgs:EventArgs
    {
        string m_TextToParse;
        public ParseForClipboardEventArgs(string TextToParse)
        {
            m_TextToParse = TextToParse;
        }
        public string TextToParse
        {
            get { return m_TextToParse; }
        }
    }

    public class ServerFileHelper
    {
        public static System.IO.DirectoryInfo[] GetDirectories(System.IO.DirectoryInfo directoryInfo)
        {
            return directoryInfo.GetDirectories();
        }
        /// <summary>
        /// Callback for the log readers: on success it gets the lines read; on failure it gets a
        /// null list and the exception. Completed is passed as true in every call shown here.
        /// </summary>
        public delegate void DelegateCallbackMethod(System.Collections.Generic.List<RawListItem> RawList, bool Completed, System.Exception ex);
        
        public static string GetUNCPath(string sFilePath)
          {
            // first check if the filepath is a UNC path already.
            if (sFilePath.StartsWith("\\\\"))
              return sFilePath;
            else
            {
              try
              {
                // A trailing backslash is dropped so a drive root such as Z:\ becomes Z:, the form
                // used as the Win32_LogicalDisk key.
                if (sFilePath.EndsWith("\\"))
                  sFilePath = sFilePath.Substring(0, sFilePath.Length - 1);

                //Get a ManagementObject of the drive
                System.Management.ManagementObject mo = new System.Management.ManagementObject();
                // Only a bare drive name matches a disk. A longer path matches none, the resulting
                // exception leads to the catch, and the path is returned as trimmed above.
                mo.Path = new System.Management.ManagementPath(String.Format("Win32_LogicalDisk='{0}'", sFilePath));
                // Check to see if the drive is actually a mapped network drive. The DriveType of 4 is Network Drive.
                if (System.Convert.ToUInt32(mo["DriveType"]) == 4)
                {
                  //ManagementObject is a network drive, return the UNC path
                      return System.Convert.ToString(mo["ProviderName"]);
                }
                //The ManagementObject is not a network drive, return the original path.
                return sFilePath;

              }
              catch (Exception ex)
              {
                // Failures are logged at info level only and never reach the caller.
                LogServices.Log.LogThis("ServerFileHelper: GetUNCPath: Message:" + ex.Message, LogServices.eloglevel.info);
                return sFilePath;
              }
            }
          }

          public static System.Collections.ArrayList RootFolders()
          {
              System.Collections.ArrayList result = new System.Collections.ArrayList();
              // Yields one DirectoryInfo per drive root; a drive whose root cannot be wrapped is
              // skipped without logging.
              System.IO.DriveInfo[] data = System.IO.DriveInfo.GetDrives();
              foreach (System.IO.DriveInfo d in data)
              {
                  try
                  {
                      result.Add(new System.IO.DirectoryInfo(d.Name));
                  }
                  catch { }
              }
              return result;
          }

          public static System.IO.FileInfo[] GetServerFiles(string Path, string Filter, out string ErrorMessage)
          {
              try
              {
                  System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(Path);
                  System.IO.FileInfo[] file = di.GetFiles(Filter);
                  // Success is signalled by the literal OK. On failure the result is null and
                  // ErrorMessage carries the exception text, so callers must check for null.
                  ErrorMessage = "OK";
                  return file;
              }
              catch (Exception ex)
              {
                  LogServices.Log.LogThis("Error: " + ex.Message, LogServices.eloglevel.info);
                  ErrorMessage = ex.Message;
                  return null;
              }
          }

          /// <summary>
          /// Reads only the lines appended since the previous call; pass 0 as LastStreamSize to
          /// read the whole file. Row numbers restart at 1 on each call and each batch. StreamSize is
          /// always left at 0.
          /// </summary>
          public static bool ReadAddedLinesOfLogFile(string sFileName, int MaxLinesToShow, int MaxLinesToReturn, out long FileSize, out long StreamSize, ref long LastStreamSize, DelegateCallbackMethod toCall)
          {
              
              System.Collections.Generic.List<RawListItem> RawList = new System.Collections.Generic.List<RawListItem>();
              FileSize = 0;
              StreamSize = 0;
              try
              {
                  System.IO.FileInfo fi = new System.IO.FileInfo(sFileName);
                  FileSize = fi.Length;
                  using (System.IO.FileStream fs = new System.IO.FileStream(sFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                  {
                      // The previous length is saved before LastStreamSize is overwritten with the
                      // current length, which becomes the starting point of the next call.
                      long tmpLastStreamSize = LastStreamSize;

                      using (System.IO.StreamReader sr = new System.IO.StreamReader(fs))
                      {
                          LastStreamSize = sr.BaseStream.Length;
                          // Seeking from the end by (previous - current) lands on the old length:
                          // previous 1000 and current 1500 give -500 from End, which is offset
                          // 1000. Passing 0 starts at offset 0. If the file shrank, the offset
                          // lies past the end and no lines are read.
                          sr.BaseStream.Seek(tmpLastStreamSize - LastStreamSize, System.IO.SeekOrigin.End);

                          int rowNumber = 0;
                          while (!sr.EndOfStream)
                          {
                              RawListItem item = new RawListItem();
                              item.RowNumber = ++rowNumber;
                              item.unParsedLine = sr.ReadLine();
                              RawList.Add(item);
                              // With a cap, only the newest MaxLinesToShow lines are kept, by
                              // dropping from the front, and no batches are sent. With a cap of 3
                              // and 5 lines, rows 3, 4 and 5 remain and keep their numbers.
                              if (MaxLinesToShow != -1)
                              {
                                  while (RawList.Count > MaxLinesToShow )
                                  {
                                      RawList.RemoveAt(0);
                                  }
                              }
                              else if (RawList.Count >= MaxLinesToReturn && toCall != null)
                              {
                                  // The callback gets the same list instance, which is cleared
                                  // right after, so it must copy what it keeps. Completed is true
                                  // on every batch and never marks the last one. Each batch is
                                  // numbered from 1, as the callback adds the lines it holds.
                                  toCall(RawList, true, null);
                                  RawList.Clear();
                                  rowNumber = 0;
                              }
                          }
                      }
                  }
                  // The remaining lines, possibly none, go out in a final call; without a
                  // callback, the lines read are discarded.
                  if (toCall != null)
                  {
                      if (MaxLinesToShow != -1)
                      {
                          toCall(RawList, true, null);
                          RawList.Clear();
                      }
                      else
                      {
                          toCall(RawList, true, null);
                          RawList.Clear();
                      }
                  }

              }
              catch (Exception ex)
              {
                  LogServices.Log.LogThis("Read Log file Exception: " + ex.Message, LogServices.eloglevel.error);
                  if (toCall != null)
                      toCall(null, true, ex);
              }
              // Always returns true; success or failure shows only through the callback.
              return true;
          }

        public static bool ReadLogFile(string sFileName, int MaxLinesToShow, int MaxLinesToReturn, out long FileSize, out long StreamSize, DelegateCallbackMethod toCall)
        {
            System.Collections.Generic.List<RawListItem> RawList = new System.Collections.Generic.List<RawListItem>();
            FileSize = 0;
            StreamSize = 0;
            // A name that is not a full path is resolved relative to the log file's directory.
            if (!System.IO.Path.IsPathRooted(sFileName))
            {
                sFileName = System.IO.Path.GetDirectoryName(LogServices.Log.LogPath) + "\\" + sFileName;
            }
            try
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(sFileName);
                FileSize = fi.Length;
                using (System.IO.FileStream fs = new System.IO.FileStream(sFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(fs))
                    {
                        // Unlike the incremental reader, StreamSize here reports the file's length
                        // as seen when it was opened.
                        StreamSize = sr.BaseStream.Length;

                        int rowNumber = 0;
                        while (!sr.EndOfStream)
                        {
                            RawListItem item = new RawListItem();
                            item.RowNumber = ++rowNumber;
                            item.unParsedLine = sr.ReadLine();
                            RawList.Add(item);
                            if (MaxLinesToShow != -1)
                            {
                                while (RawList.Count > MaxLinesToShow)
                                {
                                    RawList.RemoveAt(0);
                                }
                            }
                            else if (RawList.Count >= MaxLinesToReturn && toCall != null)
                            {
                                // Numbering is not reset after a batch, so rows keep counting
                                // across batches: with batches of 100, the second batch starts at
                                // row 101.
                                toCall(RawList, true, null);
                                RawList.Clear();
                            }
                        }
                    }
                    // Final delivery of whatever the loop left, as in the incremental reader.
                    if (toCall != null)
                    {
                        if (MaxLinesToShow != -1)
                        {
                            toCall(RawList, true, null);
                            RawList.Clear();
                        }
                        else
                        {
                            toCall(RawList, true, null);
                            RawList.Clear();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are logged at error level and passed to the callback with a null list,
                // instead of propagating.
                LogServices.Log.LogThis("Read Log file Exception: " + ex.Message, LogServices.eloglevel.error);
                if (toCall != null)
                    toCall(null, true, ex);
            }
            return true;
        }
    }
}

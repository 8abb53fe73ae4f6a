/*
 * Reads a mode number from a -m= argument and the current ring-tone sound from the registry, then
 * starts muteonoff.exe, Mute.exe or both from this program's folder. Which programs run depends on
 * the mode and on whether the sound is *none*, *vibrate* or anything else.
 */
using System;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

namespace SoundMgr
  {
  class Program
    {
    #region Program 

    #region Program Entry

    static void Main(string[] args)
      {
      int theAction = -1, i = 0;

      for (i = 0; i < args.Length; ++i)
        {
        // Only arguments starting with -m= count, and a later one overwrites an earlier one, so
        // -m=0 -m=2 gives mode 2; with none, theAction stays -1 and no case runs.
        if(args[i].IndexOf("-m=") == 0)
          {
          theAction = Convert.ToInt32(args[i].Substring(3));
          }
        }
      
      //Check if "none" is selected for ring-tone 
      string ringTone = "dsdf";

      try
        {
        // If the key is absent, GetValue returns null and ToString throws; the catch keeps the
        // initial string.
        ringTone = (Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\ControlPanel\Sounds\RingTone0", "Sound", "")).ToString();
        }
      catch { }

      // Helpers are looked up beside this module, not in the working directory.
      string path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
      
      Process p;
      
      switch (theAction)
        { 
        //to mute or unmute the sound 
        case 0:
          if (ringTone.CompareTo("*none*") == 0 || ringTone.CompareTo("*vibrate*") == 0)
            {
            p = System.Diagnostics.Process.Start(path + @"\muteonoff.exe", "");
            }
            
            break;
          //To unmute and then mute
          case 1:
          if (ringTone.CompareTo("*none*") == 0)
          {
            p = System.Diagnostics.Process.Start(path + @"\muteonoff.exe", "");
            // The second program starts only after the first has exited.
            p.WaitForExit();
            p = System.Diagnostics.Process.Start(path + @"\Mute.exe", "");
          }
          else if (ringTone.CompareTo("*vibrate*") != 0)
          {
            p = System.Diagnostics.Process.Start(path + @"\Mute.exe", "");
          }
            break;
          //To unmute and then mute
          case 2:
          if (ringTone.CompareTo("*vibrate*") == 0)
          {
            p = System.Diagnostics.Process.Start(path + @"\muteonoff.exe", "");
            p.WaitForExit();
            // Pending window messages are processed between the two runs.
            Application.DoEvents();
            p = System.Diagnostics.Process.Start(path + @"\muteonoff.exe", "");
          }
          else if (ringTone.CompareTo("*none*") != 0)
          {
            p = System.Diagnostics.Process.Start(path + @"\muteonoff.exe", "");
          }
            break;
        }

      }
    #endregion Program Entry

    #endregion
    }
  }

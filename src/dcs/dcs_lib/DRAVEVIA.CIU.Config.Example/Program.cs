/*
 * Command-line check of the settings classes. It loads a CIU settings file from the first argument
 * and an NMS settings file from the second, prints selected values, then saves both into the
 * folder given third. Any failure, including a missing argument, is caught, the messages are
 * printed and the exit code is 1.
 */
using System;
using System.IO;
using DRAVEVIA.CIU.Configuration;

namespace DRAVEVIA.CIU.Config.Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            try
            {
                var ciu = CiuSettings.Load(args[0]);
                Console.WriteLine($"Crane {ciu.CraneId} {ciu.CraneName}");
                foreach (var topic in ciu.CmsDatacenter.MqttClient.GetSubscriberTopics())
                    Console.WriteLine($"Topic {topic}");
                foreach (var error in ciu.LinkupErrors)
                    Console.WriteLine($"Linkup error {error.Name} {error.Code}");

                var nms = NmsSettings.Load(args[1]);
                foreach (var camera in nms.NmsCameras)
                    Console.WriteLine($"Camera {camera.Id} force index {camera.ForceIndex} forced {nms.Forcing.IsCameraForcing(camera.ForceIndex)}");
                foreach (var computer in nms.NmsComputers)
                    Console.WriteLine($"Computer {computer.Id} force index {computer.ForceIndex} forced {nms.Forcing.IsComputerForcing(computer.ForceIndex)}");

                // Only the file name is kept from each source path, so "conf/CiuSettings.xml" with
                // folder "out" becomes "out/CiuSettings.xml".
                var ciuFile = Path.Combine(args[2], Path.GetFileName(args[0]));
                var nmsFile = Path.Combine(args[2], Path.GetFileName(args[1]));
                ciu.Save(ciuFile);
                nms.Save(nmsFile);
                Console.WriteLine($"Saved {ciuFile}");
                Console.WriteLine($"Saved {nmsFile}");
                return 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                // Prints an empty line when there is no inner exception.
                Console.WriteLine(ex.InnerException?.Message);
                return 1;
            }
        }
    }
}

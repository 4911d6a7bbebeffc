using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Servo;
using Servo.Communication;
using Servo.ServoAndMotorInfo;
using ServoGainAdjustment;
using Utility.ServoDataStructure;
using Xunit;

namespace Tests
{
    /// <summary>
    /// A socat pty pair with the stand-in drive (stubs/drive, Drive.exe beside the tests) on one end;
    /// the program talks on the other. Commands go to the drive's standard input.
    /// </summary>
    internal sealed class StandInDrive : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "drive-test-" + Guid.NewGuid().ToString("N"));
        private readonly Process _socat;
        private readonly Process _drive;

        public StandInDrive(string model)
        {
            Directory.CreateDirectory(_dir);
            string driveEnd = Path.Combine(_dir, "drive");
            // Output redirected, so that a process left behind holds no pipe of the test runner.
            _socat = Process.Start(new ProcessStartInfo("socat",
                string.Format("pty,raw,echo=0,link={0} pty,raw,echo=0,link={1}", Port, driveEnd))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            for (int i = 0; i < 50 && !(File.Exists(Port) && File.Exists(driveEnd)); i++)
                Thread.Sleep(100);
            _drive = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}\" --port {1} --model {2}",
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Drive.exe"), driveEnd, model))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            _drive.BeginErrorReadLine();
            string line;
            while ((line = _drive.StandardOutput.ReadLine()) != null && !line.StartsWith("ready", StringComparison.Ordinal))
            {
            }
            if (line == null)
            {
                Dispose();
                Assert.Fail("The stand-in drive did not start.");
            }
        }

        /// <summary>The program's end of the pair.</summary>
        public string Port
        {
            get { return Path.Combine(_dir, "program"); }
        }

        public void Send(string command)
        {
            _drive.StandardInput.WriteLine(command);
        }

        public void Dispose()
        {
            if (!_drive.HasExited)
                Send("quit");
            _drive.WaitForExit(5000);
            // SIGTERM lets socat remove its links.
            Process.Start(new ProcessStartInfo("kill", _socat.Id.ToString()) { UseShellExecute = false }).WaitForExit();
            _socat.WaitForExit(5000);
            Directory.Delete(_dir, true);
        }
    }

    /// <summary>The program's connection settings, saved when a test starts and put back, offline, when it ends.</summary>
    internal sealed class SavedConnection
    {
        private readonly Project _project = ServoProject.BackgroundProject;
        private readonly AxisType _axisType = ServoProject.ServoAxisType;
        private readonly string _portName = ServoProject.SpConfig.PortName;
        private readonly int _axisCount = ServoProject.SpConfig.AxisCount;

        public void Restore(StandInDrive drive)
        {
            ServoProject.SerialPortState = false;
            // The port closes while the drive's end is still there.
            SerialComm.Dispose();
            if (drive != null)
                drive.Dispose();
            ServoProject.BackgroundProject = _project;
            ServoProject.ServoAxisType = _axisType;
            ServoProject.SpConfig.PortName = _portName;
            ServoProject.SpConfig.AxisCount = _axisCount;
        }
    }

    /// <summary>
    /// The program's connect (as the ServoCommunication dialog and MainForm.tsbtnComm_Click do it) and
    /// its status polling (as MainForm.ReadServoStatus does it) against the stand-in drive.
    /// </summary>
    public class DriveTests : IDisposable
    {
        private readonly SavedConnection _saved = new SavedConnection();
        private StandInDrive _drive;

        public DriveTests()
        {
            Assert.True(File.ReadAllText("/proc/self/maps").Contains("libptyshim.so"),
                "Mono's SerialPort opens a pty only with LD_PRELOAD=libptyshim.so (stubs/native/ptyshim.c).");
            ProgramStart.Ensure();
        }

        public void Dispose()
        {
            _saved.Restore(_drive);
        }

        [Fact]
        public void ConnectReadsTheIdentityAndTheParametersOfTheSingleAxisModel()
        {
            _drive = new StandInDrive("DS5L1-20P7-PTA");
            Connect(_drive.Port);

            var info = ServoInformation.SerMotInfo;
            Assert.Equal("DS5L1-20P7-PTA", info.Servotype);
            Assert.Equal(57, info.Servoseries);
            Assert.Equal(49, info.SerialNo);
            Assert.Equal("3770", info.Firmversion);
            Assert.Equal(AxisType.Single, ServoProject.ServoAxisType);
            Assert.Equal("0002", info.MotorBaiscInfos[0].Motorcode);
            Assert.Equal("M2", info.MotorBaiscInfos[0].Motormodel);
            Assert.Equal("3000", info.MotorBaiscInfos[0].Ratedspeed);
            Assert.Equal("111,122,133,144,155,166,177,188", ServoProject.ServoId[0]);

            // The drive holds the AllPara.xml defaults, so every P parameter reads its default.
            var parameters = ServoInformation.GroupData(ServoProject.GetAxisCount(), "P")[0];
            Assert.NotEmpty(parameters);
            Assert.All(parameters, p => Assert.Equal(ServoProject.BackgroundProject.AllParas.FindParam(p.SerialNumber).DefaultValue, p.Value));
            var monitors = ServoInformation.GroupData(ServoProject.GetAxisCount(), "U")[0];
            Assert.Equal(57, monitors.Single(p => p.SerialNumber == "U2-01").Value);
        }

        [Fact]
        public void PollingFollowsRunAlarmAndPowerCut()
        {
            _drive = new StandInDrive("DS5L1-20P7-PTA");
            Connect(_drive.Port);
            Assert.Equal(ServoStatus.Idle, Poll(0));

            // The status-bar enable toggle: P0-03 must read 2, then 0x2105 gets the opposite.
            Assert.Equal(2, Servo.ServoPara.ServoComm.Read(0, new ServoParaVal("P0-03", 0)).Value);
            SerialComm.WriteWords(0, 0x2105, new short[] { 1 });
            Assert.Equal(ServoStatus.Run, Poll(0));

            _drive.Send("alarm 16");
            Assert.Equal(ServoStatus.Error, WaitFor(0, ServoStatus.Error));
            // The status label's alarm text: U1-00 in the lib's alarm list.
            var alarm = new short[2];
            SerialComm.ReadWords(0, 0x1100, alarm);
            Assert.Equal("E-016", string.Format("E-{0:D3}", alarm[0] & 0xFFF));
            Assert.Contains(ServoProject.Alarm.AlarmLists, a => a.ErrorCode == "E-016");

            // Cleared, the drive stays disabled.
            _drive.Send("clear");
            Assert.Equal(ServoStatus.Idle, WaitFor(0, ServoStatus.Idle));

            _drive.Send("poweroff");
            Assert.Equal(ServoStatus.PowerOff, WaitFor(0, ServoStatus.PowerOff));
        }

        [Fact]
        public void TheTwoAxisModelAnswersOnTwoStations()
        {
            _drive = new StandInDrive("DM5F-20P4-PTA");
            Connect(_drive.Port);

            Assert.Equal("DM5F-20P4-PTA", ServoInformation.SerMotInfo.Servotype);
            Assert.Equal("3790", ServoInformation.SerMotInfo.Firmversion);
            Assert.Equal(AxisType.TwoAxes, ServoProject.ServoAxisType);
            Assert.Equal(2, ServoInformation.SerMotInfo.MotorBaiscInfos.Count);
            Assert.NotEqual(ServoProject.ServoId[0], ServoProject.ServoId[1]);

            _drive.Send("alarm 16 2");
            Assert.Equal(ServoStatus.Error, WaitFor(1, ServoStatus.Error));
            Assert.Equal(ServoStatus.Idle, Poll(0));
        }

        /// <summary>
        /// ServoCommunication's Connect, then MainForm.tsbtnComm_Click's ID, parameter file and
        /// project setup, ending online.
        /// </summary>
        internal static void Connect(string port)
        {
            var config = ServoProject.SpConfig;
            config.PortName = port;
            config.AxisCount = 1;
            ServoProject.ServoAxisType = config.GetAxisType();
            config.InitSerialPort(ServoProject.SerialPort, 200);
            SerialComm.Init(ServoProject.SerialPort);
            ServoInformation.ReadDeviceInfo(ServoProject.GetAxisCount()[0]);
            ServoInformation.ReadMotorInfo(ServoProject.GetAxisCount(), (short)ServoInformation.SerMotInfo.Servoseries,
                (short)ServoInformation.SerMotInfo.SerialNo);

            ServoProject.InitServoId();
            ServoProject.InitServoState();
            var project = new Project();
            ServoProject.BackgroundProject = project;
            var info = ServoInformation.SerMotInfo;
            project.InitServoParameter(info.Servoseries, info.SerialNo, info.Servotype, info.Firmversion);
            project.SData.Init(info);
            ServoProject.SerialPortState = true;
        }

        /// <summary>
        /// Connect, then the reads of MainForm.tsbtnComm_Click: P and U groups, the tuning values of
        /// firmware before 365C, the PDO configuration, the project's values.
        /// </summary>
        internal static void ConnectAndRead(string port)
        {
            Connect(port);
            var project = ServoProject.BackgroundProject;
            var axes = ServoProject.GetAxisCount();
            project.PgroupInfo = ServoInformation.GroupData(axes, "P");
            project.UgroupInfo = ServoInformation.GroupData(axes, "U");
            if (!ServoInformation.VersionAfter365C())
                TurningData.ReadParaTune(axes, n => { });
            project.CanOpenConfigInfo = ServoInformation.GetPdoConfig(axes);
            project.SData.Ver = (int)ServoProject.ServoAxisType;
            ServoInformation.ServoDataProcessing(project);
        }

        /// <summary>A register of axis 0 as the drive holds it.</summary>
        internal static int Word(ushort address)
        {
            var word = new short[1];
            SerialComm.ReadWords(0, address, word);
            return (ushort)word[0];
        }

        /// <summary>One pass of the status poll for an axis: the ID check, then the status words.</summary>
        internal static ServoStatus Poll(byte axis)
        {
            bool idChanged;
            Assert.Equal(SerialComm.ErrorCode.Success, ServoProject.CheckServoId(out idChanged));
            Assert.False(idChanged);
            ServoStatus status;
            Assert.Equal(SerialComm.ErrorCode.Success, ServoInformation.AchServoCurrentStatus(axis, out status));
            return status;
        }

        /// <summary>Polls every 100 ms, for at most 3 s, until the axis shows the state.</summary>
        internal static ServoStatus WaitFor(byte axis, ServoStatus expected)
        {
            var status = Poll(axis);
            for (int i = 0; i < 30 && status != expected; i++)
            {
                Thread.Sleep(100);
                status = Poll(axis);
            }
            return status;
        }
    }
}

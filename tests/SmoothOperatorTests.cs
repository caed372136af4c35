/*
 * Drives the whole application through xUnit. Most tests run Form1's non-public static Main by
 * reflection and script clicks from WinForms timers that tick on the UI message loop; a few call
 * TKBS directly. The tests read and rewrite the real files in the data folder, so parallel runs
 * are off, and the constructor and Dispose restore poruchy.txt and delete statistika.txt around
 * each test. Assertions expect particular contents of the staff, location, outage and solution
 * files.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using KBS;
using PZS_proj;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SmoothOperatorTests : IDisposable
{
    /// <summary>
    /// Same path rule as TZoznam.Subor, so the tests touch the very files the program reads.
    /// </summary>
    static string Data(string nazov)
    {
        return Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"), nazov);
    }

    // Each test starts from the shipped outages and no statistics, and leaves them so.
    string poruchy = File.ReadAllText(Data("poruchy.txt"));

    public SmoothOperatorTests()
    {
        // Deleting statistika.txt makes every usage count start at 0.
        File.Delete(Data("statistika.txt"));
    }

    public void Dispose()
    {
        // Writes back the text read when this test instance was created, undoing any outage a test
        // saved.
        File.WriteAllText(Data("poruchy.txt"), poruchy);
        File.Delete(Data("statistika.txt"));
    }

    // Runs Main as a user starts the program: picks Peter Horvath in the operator dialog, runs the
    // job on the main window, then ends the program with Akcia > Skonci.
    static void Spusti(Action<Form1> uloha)
    {
        // An exception thrown inside a timer tick would surface in the message loop. Instead it is
        // captured and rethrown after Main returns, keeping its original stack.
        ExceptionDispatchInfo lChyba = null;
        Timer lTimer = new Timer();
        // Polls every 50 ms. Ticks run on the UI thread inside whichever message loop is active,
        // including the operator dialog's.
        lTimer.Interval = 50;
        lTimer.Tick += delegate
        {
            // OpenForms is indexed by each form's Name property.
            SelOper lSO = (SelOper)Application.OpenForms["SelOper"];
            Form1 lForm = (Form1)Application.OpenForms["Form1"];
            // While the operator dialog is visible, row 1 (the second employee) is chosen and
            // accepted.
            if(lSO!=null && lSO.Visible)
            {
                ((ListBox)lSO.Controls["listBox1"]).SelectedIndex = 1;
                ((Button)lSO.AcceptButton).PerformClick();
            }
            else if(lForm!=null && lForm.btn1.Visible)
            {
                // Stopped before the scenario so that ticks cannot re-enter while uloha runs
                // nested dialog loops.
                lTimer.Stop();
                try { uloha(lForm); }
                catch(Exception e) { lChyba = ExceptionDispatchInfo.Capture(e); }
                // Runs even after a failed scenario, so Main returns and the test ends instead of
                // hanging.
                lForm.Menu.MenuItems[0].MenuItems[6].PerformClick();
            }
        };
        lTimer.Start();
        // Blocks until the program exits; all scripted work happens in ticks inside this call.
        typeof(Form1).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        lTimer.Dispose();
        if(lChyba!=null) lChyba.Throw();
    }

    // Runs akcia once the modal dialog is on screen (its loop runs the timer).
    static void PriZobrazeni(Form dialog, Action akcia)
    {
        // Must be armed before the call that shows the dialog, since ShowDialog blocks until the
        // dialog closes.
        Timer lTimer = new Timer();
        lTimer.Interval = 50;
        lTimer.Tick += delegate
        {
            // Ticks before the dialog appears are ignored.
            if(!dialog.Visible) return;
            // Disposed before akcia, so akcia runs once even if it opens another modal loop.
            lTimer.Dispose();
            akcia();
        };
        lTimer.Start();
    }

    // From the start screen: Novy hovor, the staff number, Dalej (state 3).
    static void Hovor(Form1 f, string cislo)
    {
        f.btn1.PerformClick();
        f.textBox1.Text = cislo;
        f.btn1.PerformClick();
    }

    static void Vyber(Form1 f, string cislo)
    {
        // Every typed answer in these scenarios is entered this way: text into textBox1, confirmed
        // with btn1.
        f.textBox1.Text = cislo;
        f.btn1.PerformClick();
    }

    [Fact]
    public void Start_VybranyOperatorJeVTitulkuAUkazuSaTriTlacidla()
    {
        Spusti(delegate(Form1 f)
        {
            // Row 1 of the operator list must hold staff number 1002.
            Assert.Equal("Smooth Operator - Peter Horvath", f.Text);
            Assert.Equal(1002, f.kbsO.oper_id);
            Assert.Equal("Novy hovor|Statistika|Pridaj poruchu", f.btn1.Text+"|"+f.btn2.Text+"|"+f.btn3.Text);
            Assert.True(f.btn2.Visible && f.btn3.Visible);
        });
    }

    [Fact]
    public void NovyHovor_BezCislaOstava_NeznameAZnameCisloUkazuVolajucehoAPoruchyLokacie()
    {
        Spusti(delegate(Form1 f)
        {
            // An empty number keeps state 2 with a prompt. An unknown number still reaches state
            // 3, with an empty name and location.
            Hovor(f, "");
            Assert.Equal(2, f.kbsO.stav);
            Assert.Contains("Prosim vpiste osobne cislo volajuceho!", f.TextOut.Text);
            Vyber(f, "x1");
            Assert.Equal(3, f.kbsO.stav);
            Assert.Contains("Volajuci: \nLokacia:  ()", f.TextOut.Text);
            f.btn1.PerformClick();
            Hovor(f, "1003");
            Assert.Contains("Volajuci: Maria Kovacova\nLokacia: Kosice - pobocka (KE01)", f.TextOut.Text);
            // Only outages of the caller's own location are listed.
            Assert.Contains("Udrzba siete", f.TextOut.Text);
            Assert.DoesNotContain("Vypadok", f.TextOut.Text);
            f.btn1.PerformClick();
            Assert.Equal(1, f.kbsO.stav);
            Assert.Equal("Novy hovor", f.btn1.Text);
            Assert.False(f.textBox1.Visible);
        });
    }

    [Fact]
    public void AktualnePoruchy_OverenieUkazePoruchuAleboZeProblemNieJeOvplyvneny()
    {
        Spusti(delegate(Form1 f)
        {
            Hovor(f, "1001");
            f.btn2.PerformClick();
            // Caller 1001 has a current outage, so continuing reaches state 5, where the problem
            // text is checked against it.
            Assert.Equal(5, f.kbsO.stav);
            Vyber(f, "Nejde mi TLAC");
            Assert.Contains("Dovod poruchy: Vypadok tlacoveho servera", f.TextOut.Text);
            f.btn1.PerformClick();
            f.btn1.PerformClick();
            Hovor(f, "1001");
            f.btn2.PerformClick();
            // Continuing twice bypasses the outage check and lands in questioning, state 7.
            f.btn2.PerformClick();
            Assert.Equal(7, f.kbsO.stav);
            // The second item of the first menu switches to another caller mid-call.
            f.Menu.MenuItems[0].MenuItems[1].PerformClick();
            Vyber(f, "1003");
            f.btn2.PerformClick();
            Assert.Equal(6, f.kbsO.stav);
            Assert.Contains("nie je ovplyvneny", f.TextOut.Text);
            Assert.False(f.btn1.Visible);
            f.Menu.MenuItems[0].MenuItems[1].PerformClick();
            Vyber(f, "1003");
            Assert.Equal(3, f.kbsO.stav);
        });
    }

    [Fact]
    public void Diagnoza_OdpovedeVediuKPostupu_NieZacinaZnova_BezPostupuZaznamenajProblem()
    {
        Spusti(delegate(Form1 f)
        {
            Hovor(f, "1004");
            f.btn2.PerformClick();
            f.btn2.PerformClick();
            Assert.Contains("[0] - Tlac\n[1] - Email", f.TextOut.Text);
            // An out-of-range group number keeps the list on screen and appends the prompt.
            Vyber(f, "25");
            Assert.EndsWith("[1] - Email\nProsim vpiste cislo skupiny zo zoznamu!", f.TextOut.Text);
            Vyber(f, "0");
            Assert.Contains("[0] - Lokalna tlaciaren\n[1] - Sietova tlaciaren", f.TextOut.Text);
            Vyber(f, "");
            Assert.EndsWith("Prosim vpiste cislo podskupiny zo zoznamu!", f.TextOut.Text);
            Vyber(f, "0");
            Assert.Equal("Svieti kontrolka na tlaciarni?", f.TextOut.Text);
            f.btn1.PerformClick();
            Assert.Equal("Blika cervena kontrolka?", f.TextOut.Text);
            f.btn1.PerformClick();
            Assert.Equal(8, f.kbsO.stav);
            Assert.StartsWith("Doplnte papier do zasobnika.", f.TextOut.Text);
            // From a shown fix, btn2 goes back to questioning, with the group list shown again.
            f.btn2.PerformClick();
            Assert.Equal(7, f.kbsO.stav);
            Assert.Contains("[0] - Tlac", f.TextOut.Text);
            Vyber(f, "0");
            Vyber(f, "0");
            f.btn1.PerformClick();
            f.btn2.PerformClick();
            Assert.Equal("Tlaciaren je v zozname tlaciarni?", f.TextOut.Text);
            // When no fix fits, state 10 records the problem, then state 9 ends the call and state
            // 1 returns to the start screen.
            f.btn2.PerformClick();
            Assert.Equal(10, f.kbsO.stav);
            f.btn1.PerformClick();
            Assert.Equal(9, f.kbsO.stav);
            f.btn1.PerformClick();
            Assert.Equal(1, f.kbsO.stav);
        });
    }

    [Fact]
    public void PridajPoruchu_PlatiHnedAjPoNovomStarte_ZrusitNepridaNic()
    {
        // Tomorrow as the end date keeps the outage current during the call and in the fresh TKBS
        // afterwards.
        DateTime lDo = DateTime.Now.AddDays(1);
        bool lZostal = false;
        Spusti(delegate(Form1 f)
        {
            PriZobrazeni(f.FormPoruchy, delegate
            {
                // An unparseable end date must bring up a message and leave the dialog open. The
                // nested timer closes the message from inside its modal loop.
                f.FormPoruchy.tb_do.Text = "zajtra";
                Timer lTimer = new Timer();
                lTimer.Tick += delegate
                {
                    lTimer.Dispose();
                    Form lSprava = Application.OpenForms[Application.OpenForms.Count-1];
                    lZostal = lSprava.GetType().Name=="MessageBoxForm";
                    lSprava.Close();
                };
                lTimer.Start();
                ((Button)f.FormPoruchy.AcceptButton).PerformClick();
                lZostal = lZostal && f.FormPoruchy.Visible;
                // Written with the current culture's ToString, so Form2's TryParse accepts it.
                f.FormPoruchy.tb_do.Text = lDo.ToString();
                // Index 2 of the location list must be the location of staff number 1004.
                f.FormPoruchy.cb_lokacia.SelectedIndex = 2;
                f.FormPoruchy.tb_dovod.Text = "Vypadok siete";
                f.FormPoruchy.tb_ovplyvnuje.Text = "internet";
                ((Button)f.FormPoruchy.AcceptButton).PerformClick();
            });
            f.btn3.PerformClick();
            PriZobrazeni(f.FormPoruchy, delegate { ((Button)f.FormPoruchy.CancelButton).PerformClick(); });
            f.btn3.PerformClick();
            // The cancelled dialog leaves the count where the saved one left it.
            Assert.Equal(3, f.kbsO.zoznam_poruch.poruchy.Count);
            Hovor(f, "1004");
            Assert.Contains("Vypadok siete", f.TextOut.Text);
            f.btn2.PerformClick();
            Assert.Equal(5, f.kbsO.stav);
        });
        Assert.True(lZostal);
        // A fresh TKBS reloads poruchy.txt. Comparing to the minute matches what FormatDatumu
        // keeps.
        TKBS lKBS = new TKBS();
        lKBS.user_id = 1004;
        Tporucha lPorucha = lKBS.OverVplyvAktualnejPoruchy("internet");
        Assert.True(lPorucha.je_aktualna);
        Assert.Equal(lDo.ToString("dd.MM.yyyy HH:mm"), lPorucha.platnost_do.ToString("dd.MM.yyyy HH:mm"));
        Assert.Equal(3, lKBS.zoznam_poruch.poruchy.Count);
    }

    [Fact]
    public void Statistika_UkazeNajpouzivanejsiPostupAPocetPrezijeSkonci()
    {
        Spusti(delegate(Form1 f)
        {
            Hovor(f, "1004");
            f.btn2.PerformClick();
            f.btn2.PerformClick();
            Vyber(f, "1");
            Vyber(f, "0");
            f.btn1.PerformClick();
            Assert.Equal(8, f.kbsO.stav);
            f.btn1.PerformClick();
            Assert.Equal(9, f.kbsO.stav);
            f.btn1.PerformClick();
            string lVystup = null;
            PriZobrazeni(f.FStat, delegate { lVystup = f.FStat.vystup.Text; f.FStat.Close(); });
            f.btn2.PerformClick();
            // The counts are read through the statistics window after the call ends.
            Assert.Contains("solution: Email - Posta\nPocet jeho pouziti: 1", lVystup);
            Assert.Contains("[0] - Postovy program hlasi chybu pripojenia? Ano", lVystup);
        });
        // A fresh TKBS reading count 1 shows the count reached statistika.txt.
        Tsolution lSol = new TKBS().zoznam_solutions.GetSolutionMaxUsage();
        Assert.Equal("Posta", lSol.podskupina);
        Assert.Equal(1, lSol.PocetZobrazeni);
    }

    [Fact]
    public void OPrograme_OtvoriDialog()
    {
        bool lZobrazeny = false;
        Spusti(delegate(Form1 f)
        {
            // Armed before the menu click because the About dialog's ShowDialog blocks.
            PriZobrazeni(f.FAbout, delegate { lZobrazeny = true; ((Button)f.FAbout.AcceptButton).PerformClick(); });
            f.Menu.MenuItems[1].MenuItems[0].PerformClick();
        });
        Assert.True(lZobrazeny);
    }

    [Fact]
    public void Dotazovanie_LenPodskupina_OdporujucaOdpovedVylucujePostup_ZodpovedaneSaNepyta()
    {
        TKBS k = new TKBS();
        k.skupina = "Tlac";
        k.podskupina = "Sietova tlaciaren";
        // Only questions from the chosen subgroup's solutions are asked.
        Assert.Equal("Tlaciaren je v zozname tlaciarni?", k.ZiskajMoznySymptom().popis);
        k.podskupina = "Lokalna tlaciaren";
        k.SDone[0] = k.ZiskajMoznySymptom();
        k.SDone[0].hodnota = true;
        k.nSDone = 1;
        // With the first answer yes, the local-printer solution is still open, so there is no fix
        // yet and the next question follows. Changing that answer to no completes a match and
        // counts one use of solution 0.
        Assert.Equal("", k.ZiskajPostupZoSolution());
        Assert.Equal("Blika cervena kontrolka?", k.ZiskajMoznySymptom().popis);
        k.SDone[0].hodnota = false;
        Assert.Equal("Zapnite tlaciaren a skontrolujte kabel USB.", k.ZiskajPostupZoSolution());
        Assert.Equal(1, k.zoznam_solutions.solutions[0].PocetZobrazeni);
    }

    [Fact]
    public void VplyvPoruchy_LenAktualnaVLokaciiVolajuceho_SlovoBezOhladuNaVelkost()
    {
        TKBS k = new TKBS();
        k.user_id = 1001;
        // AktualnePoruchy ignores its form argument, so null is enough here.
        Assert.True(k.AktualnePoruchy(null));
        Assert.True(k.OverVplyvAktualnejPoruchy("Nejde TLAC").je_aktualna);
        Assert.False(k.OverVplyvAktualnejPoruchy("nejde internet").je_aktualna);
        k.user_id = 1003;
        Assert.False(k.AktualnePoruchy(null));
        Assert.False(k.OverVplyvAktualnejPoruchy("nejde internet").je_aktualna);
    }
}

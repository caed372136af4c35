/*
 * Loads a help-desk knowledge base from ';'-separated text files in the data folder beside the
 * program and runs the diagnosis of a call over it. TZoznam gives file reading and lenient number
 * parsing, and each derived list reads its own file in its constructor. Only outages and usage
 * counts are written back. TKBS builds the four lists, sizes the answer buffer and holds the call
 * state that Form1 reads and changes, with ChodDoStavu mapping state numbers to Form1 methods.
 * Answers collected in SDone are matched against the solutions of the chosen group and subgroup to
 * pick the next question or the fix.
 */
using System;
using System.IO;
using System.Collections;
using System.Globalization;

namespace KBS
{
    /// <summary>
    /// A yes/no question. In a solution, hodnota is the expected answer; once the symptom is stored
    /// in SDone, hodnota is the answer actually given.
    /// </summary>
    public struct Tsymptom
    {
        public string popis;
        public bool hodnota;
    }

    /// <summary>
    /// dovod is the reason shown for an outage. popis holds the words that
    /// OverVplyvAktualnejPoruchy looks for in the caller's description.
    /// </summary>
    public struct Tproblem
    {
        public string dovod;
        public string popis;
    }

    /// <summary>
    /// je_aktualna is neither read from nor saved to the file. Only OverVplyvAktualnejPoruchy sets
    /// it, and only on the copy it returns.
    /// </summary>
    public struct Tporucha
    {
        public string kod_lokacie;
        public DateTime platnost_od;
        public DateTime platnost_do;
        public Tproblem problem;
        public bool je_aktualna;
    }

    /// <summary>
    /// One line of solutions.txt. nSyptomov equals symptom.Length, and PocetZobrazeni comes from
    /// the same line position in statistika.txt.
    /// </summary>
    public struct Tsolution
    {
        public string skupina;
        public string podskupina;
        public string postup;
        public Tsymptom[] symptom;
        public int nSyptomov;
        public int PocetZobrazeni;
    }

    /// <summary>
    /// A list read from a ';'-separated file in data/ beside the program.
    /// </summary>
    public class TZoznam
    {
        /// <summary>
        /// Used for both reading and writing poruchy.txt with the invariant culture, so saved dates
        /// reload under any locale. Seconds are not kept.
        /// </summary>
        public const string FormatDatumu = "dd.MM.yyyy HH:mm";

        protected string Subor(string nazov)
        {
            // Resolved against the application base directory, not the working directory, so the
            // files are found however the program is started.
            return Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"), nazov);
        }

        // The file's non-empty lines split into fields; no file gives no lines.
        protected string[][] NacitajSubor(string nazov)
        {
            ArrayList lRiadky = new ArrayList();
            // A missing file yields an empty array instead of an exception, so the list simply
            // starts empty.
            if(File.Exists(Subor(nazov)))
            {
                foreach(string lRiadok in File.ReadAllLines(Subor(nazov)))
                {
                    // Whitespace-only lines are skipped. Fields are not trimmed, so "a ; b" keeps
                    // its spaces.
                    if(lRiadok.Trim()!="")
                        lRiadky.Add(lRiadok.Split(';'));
                }
            }
            // Each element is the array from Split. For example, "A;B" becomes {"A","B"}, and a
            // trailing ';' adds an empty last field.
            return (string[][])lRiadky.ToArray(typeof(string[]));
        }

        public int StrToInt(string text)
        {
            int lCislo;
            // Any text that is not a whole int, including empty or overflowing text, gives 0. So 0
            // also means "not a number".
            if(!int.TryParse(text, out lCislo))
                return 0;
            return lCislo;
        }
    }

    /// <summary>
    /// Employees are looked up by the staff number in their first field. The public array keeps
    /// file order, and SelOper lists it by that order.
    /// </summary>
    public class TZoznamZamestnancov : TZoznam
    {
        // osobne_cislo;meno;kod_lokacie
        public string[][] zamestnanci;

        public TZoznamZamestnancov()
        {
            zamestnanci = NacitajSubor("zamestnanci.txt");
        }

        private string GetPole(int id, int pole)
        {
            foreach(string[] lZam in zamestnanci)
            {
                // The comparison is numeric, so "0042" matches 42, and the first matching line
                // wins. A first field that does not parse counts as 0.
                if(StrToInt(lZam[0])==id)
                    return lZam[pole];
            }
            // An unknown id gives an empty string, not null, and callers print it as is.
            return "";
        }

        public string GetName(int id)
        {
            return GetPole(id, 1);
        }

        public string GetLocation(int id)
        {
            return GetPole(id, 2);
        }
    }

    public class TZoznamLokacii : TZoznam
    {
        // kod;nazov
        private string[][] lokacie;

        public TZoznamLokacii()
        {
            lokacie = NacitajSubor("lokacie.txt");
        }

        public int GetCount()
        {
            return lokacie.Length;
        }

        public string GetKod(int i)
        {
            // i is a row index in file order, from 0 to GetCount()-1.
            return lokacie[i][0];
        }

        public string GetNazov(string kod)
        {
            foreach(string[] lLok in lokacie)
            {
                // Exact, case-sensitive code match. An unknown code gives "".
                if(lLok[0]==kod)
                    return lLok[1];
            }
            return "";
        }

        public string GetFullNazov(int i)
        {
            // For example, a line "X1;Nazov" gives "Nazov (X1)".
            return lokacie[i][1]+" ("+lokacie[i][0]+")";
        }
    }

    public class TZoznamPoruch : TZoznam
    {
        // Tporucha items; poruchy.txt: kod_lokacie;od;do;dovod;ovplyvnuje
        public ArrayList poruchy = new ArrayList();

        public TZoznamPoruch()
        {
            // Each line needs at least five fields and both dates in FormatDatumu. Fields after
            // the fifth are ignored.
            foreach(string[] lPole in NacitajSubor("poruchy.txt"))
            {
                Tporucha lPorucha = new Tporucha();
                lPorucha.kod_lokacie = lPole[0];
                lPorucha.platnost_od = DateTime.ParseExact(lPole[1], FormatDatumu, CultureInfo.InvariantCulture);
                lPorucha.platnost_do = DateTime.ParseExact(lPole[2], FormatDatumu, CultureInfo.InvariantCulture);
                lPorucha.problem.dovod = lPole[3];
                lPorucha.problem.popis = lPole[4];
                poruchy.Add(lPorucha);
            }
        }

        /// <summary>
        /// Changes memory only; SaveToFile must run for the outage to survive a restart.
        /// </summary>
        public void Add(Tporucha porucha)
        {
            poruchy.Add(porucha);
        }

        public void SaveToFile()
        {
            ArrayList lRiadky = new ArrayList();
            foreach(Tporucha p in poruchy)
            {
                // Writes the same five-field layout the constructor reads, with dates in
                // FormatDatumu.
                lRiadky.Add(p.kod_lokacie+";"+p.platnost_od.ToString(FormatDatumu, CultureInfo.InvariantCulture)+";"
                    +p.platnost_do.ToString(FormatDatumu, CultureInfo.InvariantCulture)+";"+p.problem.dovod+";"+p.problem.popis);
            }
            // Rewrites the whole file from the in-memory list. WriteAllLines throws if the data
            // folder does not exist.
            File.WriteAllLines(Subor("poruchy.txt"), (string[])lRiadky.ToArray(typeof(string)));
        }
    }

    public class TZoznamSolutions : TZoznam
    {
        // solutions.txt: skupina;podskupina;postup;symptom=A;symptom=N;...
        public Tsolution[] solutions;
        public string[] skupiny;
        public string[] podskupiny;

        public TZoznamSolutions()
        {
            // statistika.txt is matched by line position: line i holds the count of solution i.
            string[][] lRiadky = NacitajSubor("solutions.txt");
            string[][] lStat = NacitajSubor("statistika.txt");
            solutions = new Tsolution[lRiadky.Length];
            for(int i=0;i<lRiadky.Length;i++)
            {
                solutions[i].skupina = lRiadky[i][0];
                solutions[i].podskupina = lRiadky[i][1];
                solutions[i].postup = lRiadky[i][2];
                // Fields after the first three are symptoms. For example, "G;P;Krok;Q1=A;Q2=N"
                // gives nSyptomov 2.
                solutions[i].nSyptomov = lRiadky[i].Length-3;
                solutions[i].symptom = new Tsymptom[solutions[i].nSyptomov];
                for(int j=0;j<solutions[i].nSyptomov;j++)
                {
                    string lSymptom = lRiadky[i][j+3];
                    // LastIndexOf lets the question text itself contain '='. Every symptom field
                    // needs at least one '='.
                    int lRovna = lSymptom.LastIndexOf('=');
                    solutions[i].symptom[j].popis = lSymptom.Substring(0, lRovna);
                    // Only an exact "A" means yes. Any other value, including "a" or an empty
                    // value, means no.
                    solutions[i].symptom[j].hodnota = lSymptom.Substring(lRovna+1)=="A";
                }
                // A shorter or missing statistics file leaves the remaining counts at 0, and extra
                // lines are ignored.
                if(i<lStat.Length)
                    solutions[i].PocetZobrazeni = StrToInt(lStat[i][0]);
            }
        }

        // The distinct groups (skupina null) or subgroups of a group, in file order, in 20 slots.
        private string[] GetMena(string skupina)
        {
            string[] lMena = new string[20];
            int n=0;
            // Slots are pre-filled with "" so callers can index all 20. Names past the twentieth
            // distinct one are dropped.
            for(int i=0;i<20;i++) lMena[i]="";
            foreach(Tsolution s in solutions)
            {
                string lMeno = (skupina==null) ? s.skupina : s.podskupina;
                // IndexOf also finds the "" prefill, so an empty name is never added. For example,
                // groups Tlac, Email, Tlac give {Tlac, Email, "", ...}.
                if(n<20 && (skupina==null || s.skupina==skupina) && Array.IndexOf(lMena, lMeno)<0)
                    lMena[n++]=lMeno;
            }
            return lMena;
        }

        public string[] GetSkupiny()
        {
            return GetMena(null);
        }

        public string[] GetPodSkupiny(string skupina)
        {
            return GetMena(skupina);
        }

        public Tsolution GetSolutionMaxUsage()
        {
            Tsolution lMax = new Tsolution();
            for(int i=0;i<solutions.Length;i++)
            {
                // Only a strictly greater count replaces the current pick, so ties keep the
                // earliest solution: counts 2, 5, 5 pick index 1. With no solutions, a default
                // struct with null texts and count 0 is returned.
                if(i==0 || solutions[i].PocetZobrazeni>lMax.PocetZobrazeni)
                    lMax = solutions[i];
            }
            return lMax;
        }

        public void SaveStatistics()
        {
            // One line per solution in solutions.txt order, which the constructor relies on.
            // Reordering solutions.txt moves counts onto other solutions.
            string[] lRiadky = new string[solutions.Length];
            for(int i=0;i<solutions.Length;i++)
                lRiadky[i] = solutions[i].PocetZobrazeni.ToString();
            // Replaces the whole file; counts exist only in memory until this runs.
            File.WriteAllLines(Subor("statistika.txt"), lRiadky);
        }
    }

    /// <summary>
    /// The knowledge base and the state of the call that Form1 shows.
    /// </summary>
    public class TKBS
    {
        public TZoznamZamestnancov zoznam_zamestnancov;
        public TZoznamLokacii zoznam_lokacii;
        public TZoznamPoruch zoznam_poruch;
        public TZoznamSolutions zoznam_solutions;

        public int oper_id;
        /// <summary>
        /// The caller's staff number. JeAktualna and RecentProblemy resolve the caller's location
        /// through it.
        /// </summary>
        public int user_id;
        public int stav;
        /// <summary>
        /// Question step counter. ChodDoStavu(7) resets it to 0, and GoQuery raises it before each
        /// Dotazovanie call.
        /// </summary>
        public int qStav;
        public Tsymptom currSymptom;
        /// <summary>
        /// Only the first nSDone entries count as answers.
        /// </summary>
        public Tsymptom[] SDone;
        public int nSDone;
        /// <summary>
        /// Zhoda considers only solutions whose group and subgroup equal these exactly.
        /// </summary>
        public string skupina;
        public string podskupina;

        public TKBS()
        {
            zoznam_zamestnancov = new TZoznamZamestnancov();
            zoznam_lokacii = new TZoznamLokacii();
            zoznam_poruch = new TZoznamPoruch();
            zoznam_solutions = new TZoznamSolutions();

            // One slot for each symptom of the knowledge base is enough: none is asked twice.
            int lSymptomov = 0;
            foreach(Tsolution s in zoznam_solutions.solutions)
                lSymptomov += s.nSyptomov;
            SDone = new Tsymptom[lSymptomov];
        }

        public void ChodDoStavu(int n, PZS_proj.Form1 form)
        {
            // stav is set before the form is called, so the Form1 method already sees the new
            // state. Numbers outside 1 to 10 only change stav.
            stav = n;
            switch(n)
            {
                case 1:
                    form.SelectOperator();
                    break;
                case 2:
                    form.NovyHovor();
                    break;
                case 3:
                    form.IdentifikujVolajuceho();
                    break;
                case 4:
                    form.AktualnePoruchy();
                    break;
                case 5:
                    form.AktualnePoruchy2();
                    break;
                case 6:
                    form.VplyvNaProblem();
                    break;
                case 7:
                    // Entering state 7 drops the answers of any earlier round by zeroing the
                    // count. The SDone entries themselves are left in place.
                    qStav = 0;
                    nSDone = 0;
                    form.Dotazovanie();
                    break;
                case 8:
                    form.ZobrazSolution();
                    break;
                case 9:
                    form.UkonciHovor();
                    break;
                case 10:
                    form.ZaznamenajProblem();
                    break;
            }
        }

        /// <summary>
        /// Sets state 1 and the start screen directly, without ChodDoStavu(1), which would call
        /// form.SelectOperator.
        /// </summary>
        public void NaZaciatok(PZS_proj.Form1 form)
        {
            stav = 1;
            form.statusBar1.Text="Zvolte akciu.";
            form.TextOut.Clear();
            form.label1.Visible=false;
            form.textBox1.Visible=false;

            form.btn1.Text="Novy hovor";
            form.btn2.Text="Statistika";
            form.btn3.Text="Pridaj poruchu";
            form.btn1.Visible=true;
            form.btn2.Visible=true;
            form.btn3.Visible=true;
        }

        public void RecentProblemy(PZS_proj.Form1 form)
        {
            // For an unknown caller this is "", and then only outages with an empty location code
            // are listed.
            string lKod = zoznam_zamestnancov.GetLocation(user_id);

            form.statusBar1.Text="Poruchy v lokacii volajuceho";
            form.TextOut.Clear();
            form.AddToTextOut("Volajuci: "+zoznam_zamestnancov.GetName(user_id),false,true);
            form.AddToTextOut("Lokacia: "+zoznam_lokacii.GetNazov(lKod)+" ("+lKod+")",true,false);
            form.AddToTextOut("Poruchy zaznamenane v lokacii:",true,false);
            foreach(Tporucha p in zoznam_poruch.poruchy)
            {
                if(p.kod_lokacie==lKod)
                    form.AddToTextOut(p.platnost_od+" - "+p.platnost_do+": "+p.problem.dovod,true,false);
            }

            form.label1.Visible=false;
            form.textBox1.Visible=false;

            form.btn1.Text="Ukoncit hovor";
            form.btn2.Text="Pokracovat";
            form.btn1.Visible=true;
            form.btn2.Visible=true;
            form.btn3.Visible=false;
        }

        private bool JeAktualna(Tporucha p)
        {
            // Both ends are inclusive, so an outage ending at 12:00 is still current at exactly
            // 12:00. The location is looked up again for each outage.
            return p.kod_lokacie==zoznam_zamestnancov.GetLocation(user_id)
                && p.platnost_od<=DateTime.Now && DateTime.Now<=p.platnost_do;
        }

        /// <summary>
        /// Only reports whether any outage is current for the caller. form is not used, so the
        /// tests pass null.
        /// </summary>
        public bool AktualnePoruchy(PZS_proj.Form1 form)
        {
            foreach(Tporucha p in zoznam_poruch.poruchy)
            {
                if(JeAktualna(p))
                    return true;
            }
            return false;
        }

        public Tporucha OverVplyvAktualnejPoruchy(string popis)
        {
            foreach(Tporucha p in zoznam_poruch.poruchy)
            {
                if(!JeAktualna(p))
                    continue;
                // The outage text is split on spaces and commas. Empty pieces from adjacent
                // separators are skipped because IndexOf("") would match any text.
                foreach(string lSlovo in p.problem.popis.Split(' ', ','))
                {
                    // Case-insensitive substring test: the outage word "tlac" matches "Nejde mi
                    // TLAC" and also "tlaciaren".
                    if(lSlovo!="" && popis.ToLower().IndexOf(lSlovo.ToLower())>=0)
                    {
                        // Tporucha is a struct, so this is a copy. Setting je_aktualna leaves the
                        // stored outage unchanged.
                        Tporucha lPorucha = p;
                        lPorucha.je_aktualna = true;
                        return lPorucha;
                    }
                }
            }
            // A default struct with je_aktualna false means that no current outage matched, and
            // callers test that flag.
            return new Tporucha();
        }

        public void GoQuery(PZS_proj.Form1 form)
        {
            qStav++;
            form.Dotazovanie();
        }

        // The answer given to a symptom in SDone, or -1 when it was not asked yet.
        private int Odpoved(string popis)
        {
            // Linear search by exact question text. Callers read the answer as SDone[k].hodnota.
            for(int k=0;k<nSDone;k++)
            {
                if(SDone[k].popis==popis)
                    return k;
            }
            return -1;
        }

        // -1: not in the chosen subgroup or an answer contradicts it; 0: a symptom is still
        // unanswered; 1: every symptom is answered as the fix says.
        private int Zhoda(Tsolution s)
        {
            if(s.skupina!=skupina || s.podskupina!=podskupina)
                return -1;
            int lZhoda = 1;
            // Example: a solution expects Q1=A and Q2=N. Answering only Q1 yes gives 0, Q1 no
            // gives -1, and Q1 yes with Q2 no gives 1.
            for(int j=0;j<s.nSyptomov;j++)
            {
                int k = Odpoved(s.symptom[j].popis);
                if(k<0)
                    lZhoda = 0;
                else if(SDone[k].hodnota!=s.symptom[j].hodnota)
                    return -1;
            }
            return lZhoda;
        }

        public Tsymptom ZiskajMoznySymptom()
        {
            // Takes the first still-open solution (Zhoda 0) in file order and asks its first
            // unanswered symptom, so questions follow solutions.txt order.
            foreach(Tsolution s in zoznam_solutions.solutions)
            {
                if(Zhoda(s)!=0)
                    continue;
                for(int j=0;j<s.nSyptomov;j++)
                {
                    if(Odpoved(s.symptom[j].popis)<0)
                        return s.symptom[j];
                }
            }
            Tsymptom lZiadny = new Tsymptom();
            // An empty popis signals that no question is left to ask.
            lZiadny.popis = "";
            return lZiadny;
        }

        public string ZiskajPostupZoSolution()
        {
            // Indexes the array instead of using foreach because the increment must reach the
            // stored struct; a foreach copy would lose it.
            for(int i=0;i<zoznam_solutions.solutions.Length;i++)
            {
                if(Zhoda(zoznam_solutions.solutions[i])==1)
                {
                    // Each match found counts one use, kept in memory until SaveStatistics.
                    zoznam_solutions.solutions[i].PocetZobrazeni++;
                    return zoznam_solutions.solutions[i].postup;
                }
            }
            // "" means no solution of the subgroup matches every answer yet.
            return "";
        }
    }
}

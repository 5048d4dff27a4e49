/*
 * Holds three fixed lookup tables as static data: two arrays of first names, and a list of
 * countries in which each country carries a two-letter code and a continent label. A static
 * constructor fills all three once, the first time any static member of the class is touched.
 * Nothing else in the class reads or changes them after that. Callers read the public fields
 * directly, so any indexing, random picking, filtering or matching happens in their own code. The
 * nested country type is a plain holder of three strings, and the constructor builds one of them
 * for every country entry.
 */
using System.Collections.Generic;

/// <summary>
/// Being static, the class has no instances and all of its state lives in three static fields. None
/// of them has an initializer, so every value they hold comes from the static constructor below.
/// </summary>
public static class ContryName
{
    /// <summary>
    /// First-name pool filled in the constructor. Index 0 holds "Noah" and index Length - 1 holds
    /// "Jonathon". The field is public and not readonly, so any caller can reassign it or overwrite
    /// single elements, and every other reader sees that change for the rest of the process. A
    /// random pick must draw an index from 0 up to Length - 1. Passing Length itself as the index
    /// throws IndexOutOfRangeException.
    /// </summary>
    public static string[] NameOnlineAI;

    /// <summary>
    /// Country table built in the constructor, one entry per Add call, kept in the order they are
    /// added. That order is not strictly alphabetical by name or by code, so lookups have to scan
    /// the list or build their own index; a binary search over it would miss entries. Each code
    /// string occurs once in the table. As a public List it can be grown, shrunk, reordered or
    /// replaced by any caller.
    /// </summary>
    public static List<ContinentsCountries> ContriesList;

    /// <summary>
    /// Second first-name pool of 200 names, so valid indices run from 0 to 199. For example, index
    /// 0 is "James", index 23 is "Nancy" and index 199 is "Kayla"; index 200 throws
    /// IndexOutOfRangeException. Several names also appear in NameOnlineAI, for example "James",
    /// "William" and "Noah". A caller that draws from both pools can therefore get the same name
    /// twice.
    /// </summary>
    public static string[] NamesAI;

    /// <summary>
    /// Static constructor. C# guarantees it runs at most once before the first access to any static
    /// member, and other threads touching the class wait until it has finished. If it threw, every
    /// later access to the class would throw TypeInitializationException, so the body holds only
    /// literal data. The three fields do not depend on one another. The order used here
    /// (NameOnlineAI, then the local list, then NamesAI, then the country entries) therefore has no
    /// effect on the final values.
    /// </summary>
    static ContryName()
    {
        // The array's length is exactly the number of literals in this initializer. Adding or
        // removing a name here changes Length and the valid index range for every caller, and
        // there is no separate constant to keep in step. Repeated literals are not rejected: a
        // name written twice gets two indices and twice the chance in a uniform random pick.
        NameOnlineAI = new string[]
        {

        "Noah",
        "Liam",
        "William",
        "Mason",
        "James",
        "Benjamin",
        "Jacob",
        "Michael",
        "Elijah",
        "Ethan",
        "Alexander",
        "Oliver",
        "Daniel",
        "Lucas",
        "Matthew",
        "Aiden",
        "Jackson",
        "Logan",
        "David",
        "Joseph",
        "Samuel",
        "Henry",
        "Owen",
        "Sebastian",
        "Gabriel",
        "Carter",
        "Jayden",
        "John",
        "Luke",
        "Anthony",
        "Isaac",
        "Dylan",
        "Wyatt",
        "Andrew",
        "Joshua",
        "Christopher",
        "Grayson",
        "Jack",
        "Julian",
        "Ryan",
        "Jaxon",
        "Levi",
        "Nathan",
        "Caleb",
        "Hunter",
        "Christian",
        "Isaiah",
        "Thomas",
        "Aaron",
        "Lincoln",
        "Charles",
        "Eli",
        "Landon",
        "Connor",
        "Josiah",
        "Jonathan",
        "Cameron",
        "Jeremiah",
        "Mateo",
        "Adrian",
        "Hudson",
        "Robert",
        "Nicholas",
        "Brayden",
        "Nolan",
        "Easton",
        "Jordan",
        "Colton",
        "Evan",
        "Angel",
        "Asher",
        "Dominic",
        "Austin",
        "Leo",
        "Adam",
        "Jace",
        "Jose",
        "Ian",
        "Cooper",
        "Gavin",
        "Carson",
        "Jaxson",
        "Theodore",
        "Jason",
        "Ezra",
        "Chase",
        "Parker",
        "Xavier",
        "Kevin",
        "Zachary",
        "Tyler",
        "Ayden",
        "Elias",
        "Bryson",
        "Leonardo",
        "Greyson",
        "Sawyer",
        "Roman",
        "Brandon",
        "Bentley",
        "Kayden",
        "Ryder",
        "Nathaniel",
        "Vincent",
        "Miles",
        "Santiago",
        "Harrison",
        "Tristan",
        "Declan",
        "Cole",
        "Maxwell",
        "Luis",
        "Justin",
        "Everett",
        "Micah",
        "Axel",
        "Wesley",
        "Max",
        "Silas",
        "Weston",
        "Ezekiel",
        "Juan",
        "Damian",
        "Camden",
        "George",
        "Braxton",
        "Blake",
        "Jameson",
        "Diego",
        "Carlos",
        "Ivan",
        "Kingston",
        "Ashton",
        "Jesus",
        "Brody",
        "Emmett",
        "Abel",
        "Jayce",
        "Maverick",
        "Bennett",
        "Giovanni",
        "Eric",
        "Maddox",
        "Kaiden",
        "Kai",
        "Bryce",
        "Alex",
        "Calvin",
        "Ryker",
        "Jonah",
        "Luca",
        "King",
        "Timothy",
        "Alan",
        "Brantley",
        "Malachi",
        "Emmanuel",
        "Abraham",
        "Antonio",
        "Richard",
        "Jude",
        "Miguel",
        "Edward",
        "Victor",
        "Amir",
        "Joel",
        "Steven",
        "Matteo",
        "Hayden",
        "Patrick",
        "Grant",
        "Preston",
        "Tucker",
        "Jesse",
        "Finn",
        "Oscar",
        "Kaleb",
        "Gael",
        "Graham",
        "Elliot",
        "Alejandro",
        "Rowan",
        "Marcus",
        "Jeremy",
        "Zayden",
        "Karter",
        "Beau",
        "Bryan",
        "Maximus",
        "Aidan",
        "Avery",
        "Elliott",
        "August",
        "Nicolas",
        "Mark",
        "Colin",
        "Waylon",
        "Bradley",
        "Kyle",
        "Kaden",
        "Xander",
        "Caden",
        "Paxton",
        "Brian",
        "Dean",
        "Paul",
        "Peter",
        "Kenneth",
        "Jasper",
        "Lorenzo",
        "Zane",
        "Zion",
        "Beckett",
        "River",
        "Jax",
        "Andres",
        "Dawson",
        "Messiah",
        "Jaden",
        "Rhett",
        "Brady",
        "Lukas",
        "Omar",
        "Jorge",
        "Riley",
        "Derek",
        "Charlie",
        "Emiliano",
        "Griffin",
        "Myles",
        "Brooks",
        "Sean",
        "Judah",
        "Iker",
        "Javier",
        "Erick",
        "Tanner",
        "Corbin",
        "Adriel",
        "Jase",
        "Jake",
        "Simon",
        "Cayden",
        "Knox",
        "Tobias",
        "Felix",
        "Milo",
        "Jayceon",
        "Gunner",
        "Francisco",
        "Kameron",
        "Cash",
        "Remington",
        "Reid",
        "Cody",
        "Martin",
        "Andre",
        "Rylan",
        "Maximiliano",
        "Zander",
        "Archer",
        "Barrett",
        "Killian",
        "Stephen",
        "Clayton",
        "Thiago",
        "Spencer",
        "Amari",
        "Josue",
        "Holden",
        "Emilio",
        "Arthur",
        "Chance",
        "Eduardo",
        "Leon",
        "Travis",
        "Ricardo",
        "Damien",
        "Manuel",
        "Gage",
        "Keegan",
        "Titus",
        "Raymond",
        "Kyrie",
        "Nash",
        "Finley",
        "Fernando",
        "Louis",
        "Peyton",
        "Rafael",
        "Phoenix",
        "Jaiden",
        "Lane",
        "Dallas",
        "Emerson",
        "Cristian",
        "Collin",
        "Kyler",
        "Devin",
        "Jeffrey",
        "Walter",
        "Anderson",
        "Cesar",
        "Mario",
        "Donovan",
        "Seth",
        "Garrett",
        "Enzo",
        "Conner",
        "Legend",
        "Caiden",
        "Beckham",
        "Jett",
        "Ronan",
        "Troy",
        "Karson",
        "Edwin",
        "Hector",
        "Cohen",
        "Ali",
        "Trevor",
        "Conor",
        "Orion",
        "Shane",
        "Andy",
        "Marco",
        "Walker",
        "Angelo",
        "Quinn",
        "Dalton",
        "Sergio",
        "Ace",
        "Tyson",
        "Johnny",
        "Dominick",
        "Colt",
        "Johnathan",
        "Gideon",
        "Julius",
        "Cruz",
        "Edgar",
        "Prince",
        "Dante",
        "Marshall",
        "Ellis",
        "Joaquin",
        "Major",
        "Arlo",
        "Alexis",
        "Reed",
        "Muhammad",
        "Frank",
        "Theo",
        "Shawn",
        "Erik",
        "Grady",
        "Nehemiah",
        "Daxton",
        "Atticus",
        "Gregory",
        "Matias",
        "Bodhi",
        "Emanuel",
        "Jensen",
        "Kash",
        "Romeo",
        "Desmond",
        "Solomon",
        "Allen",
        "Jaylen",
        "Leonel",
        "Roberto",
        "Pedro",
        "Kason",
        "Fabian",
        "Clark",
        "Dakota",
        "Abram",
        "Noel",
        "Kayson",
        "Malik",
        "Odin",
        "Jared",
        "Warren",
        "Kendrick",
        "Rory",
        "Jonas",
        "Adan",
        "Ibrahim",
        "Trenton",
        "Finnegan",
        "Landen",
        "Adonis",
        "Jay",
        "Ruben",
        "Drew",
        "Gunnar",
        "Ismael",
        "Jaxton",
        "Kane",
        "Hendrix",
        "Atlas",
        "Pablo",
        "Zaiden",
        "Wade",
        "Russell",
        "Cade",
        "Sullivan",
        "Malcolm",
        "Kade",
        "Harvey",
        "Princeton",
        "Skyler",
        "Corey",
        "Esteban",
        "Leland",
        "Derrick",
        "Ari",
        "Kamden",
        "Zayn",
        "Porter",
        "Franklin",
        "Raiden",
        "Braylon",
        "Ronald",
        "Cyrus",
        "Benson",
        "Malakai",
        "Hugo",
        "Marcos",
        "Maximilian",
        "Hayes",
        "Philip",
        "Lawson",
        "Phillip",
        "Bruce",
        "Braylen",
        "Zachariah",
        "Damon",
        "Dexter",
        "Enrique",
        "Aden",
        "Lennox",
        "Drake",
        "Khalil",
        "Tate",
        "Zayne",
        "Milan",
        "Brock",
        "Brendan",
        "Armando",
        "Gerardo",
        "Jamison",
        "Rocco",
        "Nasir",
        "Augustus",
        "Sterling",
        "Dillon",
        "Royal",
        "Royce",
        "Moses",
        "Jaime",
        "Johan",
        "Scott",
        "Chandler",
        "Raul",
        "Remy",
        "Cason",
        "Luka",
        "Mohamed",
        "Deacon",
        "Winston",
        "Albert",
        "Pierce",
        "Taylor",
        "Nikolai",
        "Bowen",
        "Danny",
        "Francis",
        "Brycen",
        "Jayson",
        "Moises",
        "Keith",
        "Hank",
        "Quentin",
        "Kasen",
        "Donald",
        "Julio",
        "Davis",
        "Alec",
        "Kolton",
        "Lawrence",
        "Rhys",
        "Kian",
        "Nico",
        "Matthias",
        "Kellan",
        "Mathias",
        "Ariel",
        "Justice",
        "Braden",
        "Rodrigo",
        "Ryland",
        "Leonidas",
        "Jerry",
        "Ronin",
        "Alijah",
        "Kobe",
        "Lewis",
        "Dennis",
        "Luciano",
        "Ahmed",
        "Frederick",
        "Darius",
        "Arjun",
        "Dax",
        "Asa",
        "Nixon",
        "Ezequiel",
        "Eden",
        "Tony",
        "Landyn",
        "Emmitt",
        "Mathew",
        "Kyson",
        "Otto",
        "Saul",
        "Uriel",
        "Colby",
        "Dustin",
        "Omari",
        "Raphael",
        "Brennan",
        "Callen",
        "Keaton",
        "Arturo",
        "Isaias",
        "Roy",
        "Kieran",
        "Ty",
        "Dorian",
        "Cannon",
        "Marvin",
        "Cullen",
        "Sage",
        "Uriah",
        "Darren",
        "Cayson",
        "Aarav",
        "Case",
        "Izaiah",
        "Armani",
        "Gustavo",
        "Jimmy",
        "Alberto",
        "Duke",
        "Rayan",
        "Chris",
        "Casey",
        "Roland",
        "Moshe",
        "Curtis",
        "Mauricio",
        "Alonzo",
        "Yusuf",
        "Nikolas",
        "Soren",
        "Hamza",
        "Jasiah",
        "Alfredo",
        "Devon",
        "Jalen",
        "Raylan",
        "Edison",
        "Jamari",
        "Oakley",
        "Samson",
        "Lionel",
        "Reece",
        "Sam",
        "Quincy",
        "Jakob",
        "Apollo",
        "Kingsley",
        "Ahmad",
        "Bryant",
        "Alvin",
        "Trey",
        "Mohammed",
        "Conrad",
        "Mitchell",
        "Salvador",
        "Quinton",
        "Bo",
        "Mohammad",
        "Elian",
        "Gianni",
        "Lennon",
        "Leonard",
        "Douglas",
        "Cassius",
        "Ricky",
        "Carl",
        "Gary",
        "Larry",
        "Colten",
        "Ramon",
        "Kellen",
        "Korbin",
        "Wilson",
        "Kylan",
        "Santino",
        "Niko",
        "Issac",
        "Jagger",
        "Lance",
        "Joe",
        "Julien",
        "Orlando",
        "Jefferson",
        "Memphis",
        "Crosby",
        "Mekhi",
        "Nelson",
        "Lucian",
        "Ayaan",
        "Nathanael",
        "Neil",
        "Makai",
        "Finnley",
        "Rex",
        "Forrest",
        "Layton",
        "Randy",
        "Boston",
        "Tristen",
        "Tatum",
        "Brayan",
        "Sylas",
        "Thaddeus",
        "Trent",
        "Morgan",
        "Roger",
        "Abdullah",
        "Casen",
        "Maurice",
        "Sincere",
        "Titan",
        "Kyree",
        "Talon",
        "Fletcher",
        "Langston",
        "Eddie",
        "Briggs",
        "Noe",
        "Kamari",
        "Rowen",
        "Zeke",
        "Aldo",
        "Kaison",
        "Valentino",
        "Vihaan",
        "Alden",
        "Terry",
        "Bruno",
        "Canaan",
        "Lee",
        "Byron",
        "Kohen",
        "Reese",
        "Braydon",
        "Madden",
        "Deandre",
        "Flynn",
        "Harley",
        "Hezekiah",
        "Amos",
        "Harry",
        "Zain",
        "Alessandro",
        "Stanley",
        "Lucca",
        "Branson",
        "Ernesto",
        "Joziah",
        "Leandro",
        "Ares",
        "Marc",
        "Blaine",
        "Joey",
        "Jon",
        "Yosef",
        "Carmelo",
        "Franco",
        "Jamal",
        "Mack",
        "Kristian",
        "Dane",
        "Lachlan",
        "Callum",
        "Graysen",
        "Kye",
        "Ben",
        "Aryan",
        "Gannon",
        "London",
        "Kareem",
        "Stetson",
        "Kristopher",
        "Tomas",
        "Ford",
        "Bronson",
        "Enoch",
        "Baylor",
        "Kaysen",
        "Axton",
        "Jaxen",
        "Rodney",
        "Dominik",
        "Emery",
        "Layne",
        "Wilder",
        "Jamir",
        "Tripp",
        "Kelvin",
        "Vicente",
        "Augustine",
        "Brett",
        "Callan",
        "Clay",
        "Crew",
        "Brecken",
        "Jacoby",
        "Abdiel",
        "Allan",
        "Maxton",
        "Melvin",
        "Rayden",
        "Terrance",
        "Demetrius",
        "Rohan",
        "Wayne",
        "Yahir",
        "Arian",
        "Fox",
        "Brentley",
        "Ray",
        "Zechariah",
        "Cain",
        "Guillermo",
        "Otis",
        "Tommy",
        "Alonso",
        "Dariel",
        "Jedidiah",
        "Maximo",
        "Cory",
        "Grey",
        "Reyansh",
        "Skylar",
        "Marcelo",
        "Castiel",
        "Kase",
        "Toby",
        "Bobby",
        "Jadiel",
        "Marcel",
        "Lochlan",
        "Jeffery",
        "Zackary",
        "Fisher",
        "Yousef",
        "Aron",
        "Chaim",
        "Felipe",
        "Axl",
        "Anakin",
        "Brodie",
        "Dash",
        "Anson",
        "Maison",
        "Zaire",
        "Samir",
        "Damari",
        "Elisha",
        "Davion",
        "Eugene",
        "Hassan",
        "Kannon",
        "Azariah",
        "Clyde",
        "Harper",
        "Nickolas",
        "Boone",
        "Magnus",
        "Coen",
        "Kole",
        "Willie",
        "Chad",
        "Xzavier",
        "Duncan",
        "Harold",
        "Houston",
        "Landry",
        "Trace",
        "Alvaro",
        "Ameer",
        "Junior",
        "Kamdyn",
        "Vincenzo",
        "Gerald",
        "Marlon",
        "Payton",
        "Jamie",
        "Kamryn",
        "Camdyn",
        "Anders",
        "Aydin",
        "Bentlee",
        "Reginald",
        "Jaziel",
        "Benton",
        "Bodie",
        "Misael",
        "Westin",
        "Will",
        "Channing",
        "Harlan",
        "Kody",
        "Kolten",
        "Thatcher",
        "Valentin",
        "Henrik",
        "Keenan",
        "Terrence",
        "Denver",
        "Emory",
        "Jerome",
        "Jermaine",
        "Cairo",
        "Sonny",
        "Mayson",
        "Alfred",
        "Cristiano",
        "Darian",
        "Eliseo",
        "Maxim",
        "Stefan",
        "Hugh",
        "Santana",
        "Javion",
        "Leighton",
        "Miller",
        "Riaan",
        "Rogelio",
        "Rudy",
        "Blaze",
        "Bridger",
        "Darwin",
        "Markus",
        "Ronnie",
        "Shepherd",
        "Vaughn",
        "Billy",
        "Marley",
        "Huxley",
        "Rey",
        "Keagan",
        "Draven",
        "Shiloh",
        "Brysen",
        "Giovani",
        "Alistair",
        "Brixton",
        "Heath",
        "Kalel",
        "Reuben",
        "Ridge",
        "Adrien",
        "Rene",
        "Sutton",
        "Zyaire",
        "Ephraim",
        "Neymar",
        "Vance",
        "Zavier",
        "Jessie",
        "Dangelo",
        "Dayton",
        "Emmet",
        "Ishaan",
        "Zaid",
        "Camron",
        "Jordy",
        "Kenny",
        "Micheal",
        "Shaun",
        "Alexzander",
        "Howard",
        "Kylo",
        "Eason",
        "Blaise",
        "Craig",
        "Hakeem",
        "Karim",
        "Jabari",
        "Jairo",
        "Khalid",
        "Turner",
        "Van",
        "Westley",
        "Braiden",
        "Cedric",
        "Darrell",
        "Louie",
        "Mustafa",
        "Yehuda",
        "Justus",
        "Salvatore",
        "Alfonso",
        "Kendall",
        "Konnor",
        "Lamar",
        "Gibson",
        "Ignacio",
        "Koda",
        "Leroy",
        "Terrell",
        "Tristian",
        "Achilles",
        "Jericho",
        "Ramiro",
        "Yahya",
        "Rolando",
        "Vivaan",
        "Dario",
        "Jair",
        "Ulises",
        "Judson",
        "Kashton",
        "Tadeo",
        "Marquis",
        "Avi",
        "Dimitri",
        "Dwayne",
        "Musa",
        "Ahmir",
        "Gordon",
        "Ira",
        "Seamus",
        "Kolby",
        "Brantlee",
        "Javon",
        "Rocky",
        "Urijah",
        "Brayson",
        "Mikael",
        "Santos",
        "Gilbert",
        "Greysen",
        "Lyric",
        "Coleman",
        "Dominique",
        "Foster",
        "Gauge",
        "Harris",
        "Kymani",
        "Leif",
        "Agustin",
        "Keanu",
        "Konner",
        "Brent",
        "Immanuel",
        "Benicio",
        "Ernest",
        "Merrick",
        "Yisroel",
        "Amare",
        "Jad",
        "Lyle",
        "Creed",
        "Krish",
        "Maddux",
        "Camilo",
        "Giancarlo",
        "Jamarion",
        "Steve",
        "Anton",
        "Jamar",
        "Jeremias",
        "Ralph",
        "Wesson",
        "Bode",
        "Braeden",
        "Brenden",
        "Eliezer",
        "Davian",
        "Gus",
        "Jonathon"

        };


        // Entries go into a local list first and reach ContriesList only through the final
        // assignment. Until every entry has been added, the field stays null. Count grows by one
        // with each Add below, and the final Count is what callers see.
        var list = new List<ContinentsCountries>();

        // Assigned after the country list is created but before any country is added. That
        // placement changes nothing, because nothing in the constructor reads NamesAI. The literal
        // keeps exactly ten names per source row, so index i is found at row i / 10, column i %
        // 10. For example, index 23 is row 2, column 3, which is "Nancy". Keep the ten-per-row
        // layout when editing so this lookup still works.
        NamesAI = new string[]
        {
            "James","Mary","John","Patricia","Robert","Jennifer","Michael","Elizabeth","William","Linda",
            "David","Barbara","Richard","Susan","Joseph","Jessica","Thomas","Margaret","Charles","Sarah",
            "Christopher","Karen","Daniel","Nancy","Matthew","Betty","Anthony","Lisa","Donald","Dorothy",
            "Mark","Sandra","Paul","Ashley","Steven","Kimberly","Andrew","Donna","Kenneth","Carol",
            "George","Michelle","Joshua","Emily","Kevin","Amanda","Brian","Helen","Edward","Melissa",
            "Ronald","Deborah","Timothy","Stephanie","Jason","Laura","Jeffrey","Rebecca","Ryan","Sharon",
            "Gary","Cynthia","Jacob","Kathleen","Nicholas","Amy","Eric","Shirley","Stephen","Anna",
            "Jonathan","Angela","Larry","Ruth","Justin","Brenda","Scott","Pamela","Frank","Nicole",
            "Brandon","Katherine","Raymond","Virginia","Gregory","Catherine","Benjamin","Christine","Samuel","Samantha",
            "Patrick","Debra","Alexander","Janet","Jack","Rachel","Dennis","Carolyn","Jerry","Emma",
            "Tyler","Maria","Aaron","Heather","Henry","Diane","Douglas","Julie","Jose","Joyce",
            "Peter","Evelyn","Adam","Frances","Zachary","Joan","Nathan","Christina","Walter","Kelly",
            "Harold","Victoria","Kyle","Lauren","Carl","Martha","Arthur","Judith","Gerald","Cheryl",
            "Roger","Megan","Keith","Andrea","Jeremy","Ann","Terry","Alice","Lawrence","Jean",
            "Sean","Doris","Christian","Jacqueline","Albert","Kathryn","Joe","Hannah","Ethan","Olivia",
            "Austin","Gloria","Jesse","Marie","Willie","Teresa","Billy","Sara","Bryan","Janice",
            "Bruce","Julia","Jordan","Grace","Ralph","Judy","Roy","Theresa","Noah","Rose",
            "Dylan","Beverly","Eugene","Denise","Wayne","Marilyn","Alan","Amber","Juan","Madison",
            "Louis","Danielle","Russell","Brittany","Gabriel","Diana","Randy","Abigail","Philip","Jane",
            "Harry","Natalie","Vincent","Lori","Bobby","Tiffany","Johnny","Alexis","Logan","Kayla"
        };

        // Each entry passes its arguments in the order name, code, continent, which matches the
        // constructor's parameters. All three are strings, so swapping two of them still compiles,
        // and only reading the line catches the mistake. The continent argument in every entry is
        // one of six exact strings: "Asia", "Africa", "Europe", "NorthAmerica", "SouthAmerica" or
        // "Oceania". Inside this class, the qualified name ContryName.ContinentsCountries means
        // the same as the short nested name.
        list.Add(new ContryName.ContinentsCountries("Afghanistan", "AF", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Angola", "AO", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Albania", "AL", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Andorra", "AD", "Europe"));
        // A name and its code need not share letters: "United Arab Emirates" carries "AE". A
        // search by code must therefore compare the code field, not try to build the code from the
        // name.
        list.Add(new ContryName.ContinentsCountries("United Arab Emirates", "AE", "Asia"));
        // The two American labels have no space: "SouthAmerica" and "NorthAmerica". Ordinary
        // string equality is sensitive to case and spaces, so a filter on "South America" or
        // "southamerica" matches nothing. Filtering on "SouthAmerica" returns 12 entries in list
        // order: Argentina, Bolivia, Brazil, Chile, Colombia, Ecuador, Guyana, Peru, Paraguay,
        // Suriname, Uruguay and Venezuela.
        list.Add(new ContryName.ContinentsCountries("Argentina", "AR", "SouthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Armenia", "AM", "Asia"));
        // There is no label beyond the six listed above. Island and isthmus states such as this
        // one, and later Cuba, Panama and Guatemala, all carry "NorthAmerica". A filter on that
        // label returns them alongside Canada, Mexico and United States.
        list.Add(new ContryName.ContinentsCountries("Antigua and Barbuda", "AG", "NorthAmerica"));
        // "Oceania" covers 14 entries in list order: Australia, Fiji Islands, Federated States of
        // Micronesia, Kiribati, Marshall Islands, Nauru, New Zealand, Palau, Papua New Guinea,
        // Solomon Islands, Tonga, Tuvalu, Vanuatu and Samoa.
        list.Add(new ContryName.ContinentsCountries("Australia", "AU", "Oceania"));
        list.Add(new ContryName.ContinentsCountries("Austria", "AT", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Azerbaijan", "AZ", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Burundi", "BI", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Belgium", "BE", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Benin", "BJ", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Burkina Faso", "BF", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Bangladesh", "BD", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Bulgaria", "BG", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Bahrain", "BH", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Bahamas", "BS", "NorthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Bosnia and Herzegovina", "BA", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Belarus", "BY", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Belize", "BZ", "NorthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Bolivia", "BO", "SouthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Brazil", "BR", "SouthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Barbados", "BB", "NorthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Brunei", "BN", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Bhutan", "BT", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Botswana", "BW", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Central African Republic", "CF", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Canada", "CA", "NorthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Switzerland", "CH", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Chile", "CL", "SouthAmerica"));
        list.Add(new ContryName.ContinentsCountries("China", "CN", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Ivory Coast", "CI", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Cameroon", "CM", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Congo", "CG", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Colombia", "CO", "SouthAmerica"));
        // Comoros sits among the C names by its name, but its code "KM" sorts among the K codes.
        // This is one reason the list follows neither name order nor code order strictly.
        list.Add(new ContryName.ContinentsCountries("Comoros", "KM", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Cape Verde", "CV", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Costa Rica", "CR", "NorthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Cuba", "CU", "NorthAmerica"));
        // Cyprus is labelled "Asia", and so are Armenia, Azerbaijan, Georgia and Turkey further
        // on, while "Russian Federation" is labelled "Europe". Each country has exactly one stored
        // label, so a continent filter returns it under that label only.
        list.Add(new ContryName.ContinentsCountries("Cyprus", "CY", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Czech Republic", "CZ", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Germany", "DE", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Djibouti", "DJ", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Dominica", "DM", "NorthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Denmark", "DK", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Dominican Republic", "DO", "NorthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Algeria", "DZ", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Ecuador", "EC", "SouthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Egypt", "EG", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Eritrea", "ER", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Western Sahara", "EH", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Spain", "ES", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Estonia", "EE", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Ethiopia", "ET", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Finland", "FI", "Europe"));
        // Display names are stored as written literals and can differ from common short forms:
        // "Fiji Islands", "Ivory Coast", "Libyan Arab Jamahiriya", "Russian Federation". A lookup
        // by a name a user typed must match these exact strings; matching on the code field avoids
        // that.
        list.Add(new ContryName.ContinentsCountries("Fiji Islands", "FJ", "Oceania"));
        list.Add(new ContryName.ContinentsCountries("France", "FR", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Federated States of Micronesia", "FM", "Oceania"));
        list.Add(new ContryName.ContinentsCountries("Gabon", "GA", "Africa"));
        list.Add(new ContryName.ContinentsCountries("United Kingdom", "GB", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Georgia", "GE", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Ghana", "GH", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Guinea", "GN", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Gambia", "GM", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Guinea-Bissau", "GW", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Equatorial Guinea", "GQ", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Greece", "GR", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Grenada", "GD", "NorthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Guatemala", "GT", "NorthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Guyana", "GY", "SouthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Honduras", "HN", "NorthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Croatia", "HR", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Haiti", "HT", "NorthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Hungary", "HU", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Indonesia", "ID", "Asia"));
        list.Add(new ContryName.ContinentsCountries("India", "IN", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Ireland", "IE", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Iran", "IR", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Iraq", "IQ", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Iceland", "IS", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Italy", "IT", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Jamaica", "JM", "NorthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Jordan", "JO", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Japan", "JP", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Kazakhstan", "KZ", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Kenya", "KE", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Kyrgyzstan", "KG", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Cambodia", "KH", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Kiribati", "KI", "Oceania"));
        list.Add(new ContryName.ContinentsCountries("Saint Kitts and Nevis", "KN", "NorthAmerica"));
        list.Add(new ContryName.ContinentsCountries("South Korea", "KR", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Kuwait", "KW", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Laos", "LA", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Lebanon", "LB", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Liberia", "LR", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Libyan Arab Jamahiriya", "LY", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Saint Lucia", "LC", "NorthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Liechtenstein", "LI", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Sri Lanka", "LK", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Lesotho", "LS", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Lithuania", "LT", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Luxembourg", "LU", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Latvia", "LV", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Morocco", "MA", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Monaco", "MC", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Moldova", "MD", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Madagascar", "MG", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Maldives", "MV", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Mexico", "MX", "NorthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Marshall Islands", "MH", "Oceania"));
        list.Add(new ContryName.ContinentsCountries("Macedonia", "MK", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Mali", "ML", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Malta", "MT", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Myanmar", "MM", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Mongolia", "MN", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Mozambique", "MZ", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Mauritania", "MR", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Mauritius", "MU", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Malawi", "MW", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Malaysia", "MY", "Asia"));
        // Namibia's code is the two-letter string "NA". Any caller code that treats "NA" as a
        // missing-value marker would silently drop this country.
        list.Add(new ContryName.ContinentsCountries("Namibia", "NA", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Niger", "NE", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Nigeria", "NG", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Nicaragua", "NI", "NorthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Netherlands", "NL", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Norway", "NO", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Nepal", "NP", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Nauru", "NR", "Oceania"));
        list.Add(new ContryName.ContinentsCountries("New Zealand", "NZ", "Oceania"));
        list.Add(new ContryName.ContinentsCountries("Oman", "OM", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Pakistan", "PK", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Panama", "PA", "NorthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Peru", "PE", "SouthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Philippines", "PH", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Palau", "PW", "Oceania"));
        list.Add(new ContryName.ContinentsCountries("Papua New Guinea", "PG", "Oceania"));
        list.Add(new ContryName.ContinentsCountries("Poland", "PL", "Europe"));
        // North Korea, code "KP", is placed after Poland among the P entries. Its position follows
        // neither the name order nor the code order of its neighbours.
        list.Add(new ContryName.ContinentsCountries("North Korea", "KP", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Portugal", "PT", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Paraguay", "PY", "SouthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Palestine", "PS", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Qatar", "QA", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Romania", "RO", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Russian Federation", "RU", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Rwanda", "RW", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Saudi Arabia", "SA", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Sudan", "SD", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Senegal", "SN", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Singapore", "SG", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Solomon Islands", "SB", "Oceania"));
        list.Add(new ContryName.ContinentsCountries("Sierra Leone", "SL", "Africa"));
        list.Add(new ContryName.ContinentsCountries("El Salvador", "SV", "NorthAmerica"));
        list.Add(new ContryName.ContinentsCountries("San Marino", "SM", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Somalia", "SO", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Sao Tome and Principe", "ST", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Suriname", "SR", "SouthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Slovakia", "SK", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Slovenia", "SI", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Sweden", "SE", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Swaziland", "SZ", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Seychelles", "SC", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Syria", "SY", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Chad", "TD", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Togo", "TG", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Thailand", "TH", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Tajikistan", "TJ", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Turkmenistan", "TM", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Tonga", "TO", "Oceania"));
        list.Add(new ContryName.ContinentsCountries("Trinidad and Tobago", "TT", "NorthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Tunisia", "TN", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Turkey", "TR", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Tuvalu", "TV", "Oceania"));
        list.Add(new ContryName.ContinentsCountries("Taiwan", "TW", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Tanzania", "TZ", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Uganda", "UG", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Ukraine", "UA", "Europe"));
        list.Add(new ContryName.ContinentsCountries("Uruguay", "UY", "SouthAmerica"));
        // Worked lookup: scanning for code "US" stops here and yields name "United States" and
        // continent "NorthAmerica". Scanning for a code that is not in the table, such as "XX",
        // matches nothing. List.Find then returns null, because the element type is a class.
        list.Add(new ContryName.ContinentsCountries("United States", "US", "NorthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Uzbekistan", "UZ", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Venezuela", "VE", "SouthAmerica"));
        list.Add(new ContryName.ContinentsCountries("Vietnam", "VN", "Asia"));
        list.Add(new ContryName.ContinentsCountries("Vanuatu", "VU", "Oceania"));
        list.Add(new ContryName.ContinentsCountries("Samoa", "WS", "Oceania"));
        list.Add(new ContryName.ContinentsCountries("Yemen", "YE", "Asia"));
        list.Add(new ContryName.ContinentsCountries("South Africa", "ZA", "Africa"));
        list.Add(new ContryName.ContinentsCountries("Zambia", "ZM", "Africa"));
        // Last entry. The table holds 189 entries, so Count is 189 and valid indices run from 0 to
        // 188 unless a caller later changes the list.
        list.Add(new ContryName.ContinentsCountries("Zimbabwe", "ZW", "Africa"));
        // Publishes the filled list. From here on every reader shares this one List instance, so a
        // change one caller makes through the field is visible to all others.
        ContriesList = list;
    }

    /// <summary>
    /// Holder for one country row: a display name, a two-letter code and a continent label, all
    /// plain public strings. It has no validation and does not override Equals, GetHashCode or
    /// ToString. Two instances holding the same three values are therefore unequal under both ==
    /// and Equals, and a set or dictionary keyed on instances treats them as different keys.
    /// Compare the string fields to test whether two rows describe the same country.
    /// </summary>
    public class ContinentsCountries
    {
        /// <summary>
        /// Display name exactly as passed to the constructor, for example "Germany"; it may be null
        /// if a caller constructs an instance that way.
        /// </summary>
        public string NameCountries;
        /// <summary>
        /// Two-letter uppercase code, for example "DE" for Germany. Within the table built above
        /// each code occurs once, so it works as a lookup key, for example as a dictionary key
        /// built from ContriesList.
        /// </summary>
        public string code;
        /// <summary>
        /// One of the six continent labels used in the table above. Comparisons against it use the
        /// exact stored spelling, so "NorthAmerica" has no space.
        /// </summary>
        public string Continent;

        /// <summary>
        /// Stores its three arguments as given: name goes to NameCountries, cod to code and cot to
        /// Continent. Null or empty strings are accepted and kept unchanged, and nothing trims,
        /// upper-cases or checks the code's length.
        /// </summary>
        public ContinentsCountries(string name, string cod, string cot)
        {
            // The fields are public and writable, so these assignments only set starting values.
            // Any holder of the instance can change them later, and that change shows up in
            // ContriesList.
            NameCountries = name;
            code = cod;
            Continent = cot;
        }
    }
}

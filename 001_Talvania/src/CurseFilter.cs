/*
 * Checks text against word lists held as regex alternations. removeExtraWhiteSpace and HasBadWords
 * are independent: the caller decides whether to collapse whitespace first. HasBadWords rewrites
 * digits into look-alike letters, joins the four lists into one pattern, and reports a
 * case-insensitive match anywhere in the text. There is no word-boundary check, so a listed term
 * matches inside a longer word; for example, "classes" contains "asses".
 */
using System;
using System.Text.RegularExpressions;

public static class CurseFilter
{
    /// <summary>
    /// Each dict string is a regex fragment of alternatives separated by '|'. A character with
    /// regex meaning inside an entry would act as regex syntax, not as literal text. The pattern is
    /// rebuilt from these public fields on every HasBadWords call, so assigning to them changes the
    /// very next check.
    /// </summary>
    public static string dictReserved = "ralratia|talvania|apple|iphone|ipad|android|samsung|admin|administrator|mark of the dragon|motd|droid";

    /// <summary>
    /// Entries are matched literally as written, including any trailing space. Matching ignores
    /// case, so the mixed-case entries behave the same as lowercase ones.
    /// </summary>
    public static string dictEN = "ahole|ahoIe|anaI|anal|anus|arse|assclown |assed|asses|assfk|asshoie|asshole|asslover|assmaster|assmuch|assmunch|asswipe|azzhoie|azzhole|bbagoori|bbagury|beaner|beanr|beastiality|beeeech|beener|beeotch|beeyotch|betch|beyotch|biaatch|biatch|biener|biiiiitch|biiiitch|biiitch|biitch|biner|biotch|biowjob|bitch|bittch|biyaaatch|biyatch|biyotch|bizatch|biznatch|blatch|bllltch|blotch|blowjob|blowme|bltch|blyotch|blzatch|blznatch|boned|boner|boning|bozi|bozy|btch|bukkake|bullsht|butt|bytch|cawk|chinaman|chink|chlnk|choad|chode|ciit|cleangirls|clit|cllt|clpa|cock|condom|coochy|coon|cooter|cottonpick|cracka|cumdump|cumming|cunnilingus|cunninglingus|cunnt|cunt|cwalk|deepthroat|dick|diido|dildo|dilhole|dirsa|dlldo|dlrsa|doggystyle|douche|duma|dyke|eatme|ecchi|ejakuiate|ejakulate|emmessenn|fack|fagg|fatass|fawk|fcuk|feck|felatio|fellatio|fetish|FOAD|fock|fook|fornicate|fornication|fornicator|fuccck|fucck|fuck|fuker|fukk|fuuk|fvck|gangbang|ghey|gook|gouch|grundle|gtfo|heeb|hentai|hitler|hoer|homo|hong|hoochi|hoochy|hooker|hooters|hore|huchi|huntard|hymen|ibtl|iesbian|jackass|jackoff|jaji|jamji|jappo|japs|jawe|jawi|jazi|jazy|jerkme|Jesus|jiral|jism|jizm|jizz|jlsm|jlzz|kawk|kike|kneegrow|koon|kootch|kooter|kuter|kyke|labia|laden|lesbian|lesblan|lesbo|lezbo|lolsale|lotrogold|mastabate|mastarbate|masterbat|masturbat|meatspin|merde|mfao|missionary|mofo|mofucc|mothafuc|motherf|mutha|mytit|naggar|nagger|narutard|natsee|natsi|natzee|natzi|nazi|nazl|neegar|negger|neggur|negro|netbux|nggr|niga|niger|nigg|nigkar|nigker|nigro|nikka|nipple|niqqa|niqqer|nlgga|nlgger|noots|nootz|notsi|notzi|nude|omfg|oral|orgasm|orgies|orgy|Osama|ovar|painolympics|pedo|peehole|peniiss|penis|phagg|phck|phcuk|phegs|phuck|phuq|pihb|Pimp|ponsec|ponsek|porchmonkey|porn|precum|prick|pussejew|pussie|pussle|pussy|queer|raghead|rape|raping|rectim|rectlm|rectum|renob|retard|retart|rewardhits|ritard|rotten|rtard|rubmy|schlong|scrotum|sheeny|shemaie|shemale|shibal|shiiiiiit|shit|shiz|shlt|shyt|siut|slantyeye|slut|smut|spank|sperm|sphincter|sphinkter|sphlncter|spic|splc|spooge|spum|ssibal|ssipal|ssival|stfu|suck|swap|teets|teste|testic|testlc|testls|titjob|tits|titt|tlts|tltt|towelhead|twat|twinkie|usama|vagina|wack|wank|weed|whoar|wigga|wigger|wiitard|wtfs|wtfz|yadong|yaoi|yourtit|zazi|zipperhead";

    /// <summary>
    /// Entries with an inner space, such as "hijo de", only match when the input has exactly one
    /// plain space there.
    /// </summary>
    public static string dictES = "abadesa|aduana|agarraderas|agarramelo|aguacates|aguayon|ahueonao|albondigas|alcahuete|alcohol|almeja|andorga|anfetaminas|aniz|aparto|apedrear|arrecha|arrecho|ayotes|baboso|bacalao|barbituricos|basculao|bastardo|bellaco|bellako|berreadero|bicho|bobolon|bola|bolillo|bollo|Boluda|boludin|boludo|bombear|bombin|boniato|borondanga|borraja|bosta|bostero|brizna|brocha|buprenorfina|burondanga|burro|busto|butifarra|buzzarino|cabecipelao|cabilla|cabron|caca|cacha|cachondo|cachufleta|cacorro|caga|cago|cague|calabazo|callate|cannabis|capullo|carajito|carajo|carancho|caray|casquete|cavron|cerote|chacon|chapero|chescos|chiche|chichi|chilito|chimado|chimar|chimba|chimbo|chinga|chingo|chino|chinquechar|chito|chives|chivo|chocho|cholo|chorra|chorro|chota|choto|chucha|chupa|chupe|churrias|cipote|clavalo|clavar|cocaina|cocha|cochon|coge|cojeda|cojida|cojido|cojinete|cojo|cola|colla|concha|conche|conchuda|conio|copon|cornudo|correrse|coño|crica|cuacha|cuca|cueco|culeado|culear|culera|culero|culo|curtir|cusca|cutre|demonio|desgastada|desgastado|desgastar|diablito|diablo|disolventes|droga|esperma|esteroides|estupido|extasis|folla|follo|foquin|forro|fufa|fufurufa|fundillo|garca|garcha|gazar|gazo|geta|gonorrea|gozar|grilla|gringo|guevaso|guevo|guey|guineo|heroína|hijo de|hijuep|hueva|huevo|huey|icierra|idiota|imbecil|infierno|insolente|Jamessong|jeta|joda|jode|jopo|joto|Kabron|kaga|Kavron|ketamina|koncha|Konio|Koño|Kulo|kush|leche|lesbiana|loca|loco|macizo|madrazo|malcriada|malcriado|maldito sea|maleton|mamada|mamador|mamalo|mamar|mames|mamon|maraca|maraco|marica|marico|maricueca|marimacha|mariquita|master|masturbar|masturbate|masturbear|mayate|meada|mear|menca|metadona|metelas|metele|metelo|meter|metilfenidato|meto|mico|mierda|mocoso|moja|monda|morrongo|mula|naco|nejas|nema|ninfo|odia|odio|ojete|orina|orto|paco|paja|pajear|pajero|pajiera|pajillero|pajiso|pajuda|pajuo|panoch|panzon|papayona|pargo|parida|parido|pario|pedo|pelota|Pelotuda|pelotudin|Pelotudo|pendeja|pendejo|pendex|pene|pepa|perra|perro|petate|peton|picha|pico|pigna|pija|pijo|pinchar|pinche|pinchi|pinga|pingita|pipi|piquito|pirovo|pita|pito|playo|polla|ponja|porhonga|porhongo|porno|poronga|porongo|preservativo|pringao|prostituta|pubico|puerco|puniatero|puntog|puta|puteadero|puto|puñatero|quedada|quilombo|quimbar|reata|remame|retardado|retazo|riata|ripio|semen|seno|serote|sexo|shimar|soplame|soplar|sorete|tabaco|tajar|tampon|tarado|temiga|teta|tetona|tolete|tonteria|tonto|tortillera|travesti|trolo|tu madre|txingartu|vagina|vaina|verga|vieja|viejo|villero|zunga|zurramato|ñema";
    
    /// <summary>
    /// IgnoreCase has no effect on these kana and kanji entries, since they have no case.
    /// </summary>
    public static string dictJP = "アナル|アヘン|インポ|いんも|陰毛|インラン|うんこ|うんち|エロ|えっち|多い日も安心|おしっこ|おしり|おっぱい|おめこ|オナニ|がんしゃ|顔射|きくもん|キャバ嬢|巨乳|クンニ|殺す|支那|処女|しゃせい|射精|死ね|スケベ|すまた|スカトロ|セクハラ|絶倫|前立腺|チェリーボーイ|チョン|ちんこ|チンタ|つんぼ|ていんた|てまん|童貞|トップレス|なかだし|にがー|呪い|ぱいおつ|発情期|びっこ|貧乳|ファック|風俗|フェラ|部落|変質者|ほも|ホモ|マリファナ|マンコ|まんちょ|めくら|もっこり|よここてい|レイプ|ロリコン";

    /// <summary>
    /// Any run of whitespace, including tabs and newlines, becomes one space. For example, "a \t\n
    /// b" becomes "a b". Leading and trailing runs are also turned into a single space rather than
    /// removed.
    /// </summary>
    public static string removeExtraWhiteSpace(string inputString)
    {
        Regex regex = new Regex("\\s+");
        return regex.Replace(inputString, " ");
    }
    
	
	/// <summary>
	/// Returns true when any entry from the reserved, English, Spanish or Japanese lists occurs in
	/// the digit-substituted text. A null input makes Regex.Replace throw.
	/// </summary>
	public static bool HasBadWords(string inputString)
    {
        string processedString = inputString;
		// "13" must be replaced before the single digits. Otherwise "1" would become "I" first,
		// turning "13" into "IE" instead of "B".
		processedString = Regex.Replace(processedString, "(13)","B" , RegexOptions.IgnoreCase);
        // Each digit maps to one letter. For example, "h3ll0" becomes "hEllO". The digits 6, 8 and
        // 9 are left unchanged.
        processedString = Regex.Replace(processedString, "(0)" ,"O");
        processedString = Regex.Replace(processedString, "(1)" ,"I");
        processedString = Regex.Replace(processedString, "(2)" ,"Z");
        processedString = Regex.Replace(processedString, "(3)" ,"E");
        processedString = Regex.Replace(processedString, "(4)" ,"A");
        processedString = Regex.Replace(processedString, "(5)" ,"S");
        processedString = Regex.Replace(processedString, "(7)" ,"T");

        // The outer parentheses group the whole alternation into one capture. The '|' between
        // lists joins them into a single set of alternatives.
        string fullfilter = "(" + dictReserved + "|" + dictEN + "|" + dictES + "|" + dictJP + ")";

        // IgnoreCase lets the uppercase substitution letters match the lowercase entries. For
        // example, "sh1t" becomes "shIt" and still matches "shit".
        Regex regex = new Regex(fullfilter, RegexOptions.IgnoreCase);

        // Only the presence of a match is reported, not which term matched or where.
        return regex.IsMatch(processedString); 
    }
}

// Names as the translate service names languages (Translate.dotext maps zh and pt to zh-CN and
// pt-BR); the value indexes manage.flag and the translated files, and 4 is the game's own French.
public enum Langue
{
    en,
    de,
    es,
    it,
    fr,
    ja,
    ko,
    zh,
    pt,
    ru,
    ar,
    tr
}

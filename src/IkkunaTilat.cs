/// <summary>Which window is open; the back key and the tutorial read it.</summary>
public enum IkkunaTilat {
	eiMikaan,
	Kauppa,
	Tyo,
	Tyohuone,
	TyoUpgrade,
	TyontekijaOpiskelee,
	Menu,
	MenuNakyma,
	ModalWindow,
	QuestIkkuna,
	TopWorkerStats,
	SarasvuoIkkuna,
	ImperiumKartta,
	ImperiumKauppa,
	ImperiumOstetaan,
	ImperiumPaikkaValinta,
	ImperiumValinta,
	VarastoAutoIkkuna,
	VarastoKauppa
}

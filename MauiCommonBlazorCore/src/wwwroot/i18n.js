// The language chosen in the LanguageSelector, kept in local storage; else the browser's language
// without its region, as the selector lists languages.
window.mauiCommonI18n = {
    getLanguage: () => localStorage.getItem("language") ?? navigator.language.split("-")[0],
    setLanguage: lang => localStorage.setItem("language", lang),
};

// Called by the Index page through JS interop; needs pdf-lib (window.PDFLib) loaded first.
window.jsinterop = {
    // Merges the PDFs' pages in the order given and returns the merged file's bytes.
    mergePdf: async streams => {
        const merged = await PDFLib.PDFDocument.create();
        for (const stream of streams) {
            const doc = await PDFLib.PDFDocument.load(await stream.arrayBuffer());
            const pages = await merged.copyPages(doc, doc.getPageIndices());
            pages.forEach(page => merged.addPage(page));
        }
        return await merged.save();
    },
};

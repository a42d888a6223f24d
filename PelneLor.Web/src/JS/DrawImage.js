// The product lists' pictures call DrawImage(this, w, h) as they load (PelneLor.TemplateAction product and shop lists,
// the cart): fits the picture into w x h, keeping its proportions. The front and storefront templates link this file.
function DrawImage(img, w, h) { var r = Math.min(1, w / img.naturalWidth, h / img.naturalHeight); img.width = img.naturalWidth * r; img.height = img.naturalHeight * r; }

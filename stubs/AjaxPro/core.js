// Client core of the AjaxPro stand-in. AjaxPro.register makes the object Namespace.Class whose functions call the
// page's [AjaxMethod] methods: Class.Method(arg1, ..., callback[, context]) calls back with res (res.value,
// res.error, res.context); without a callback the call waits and returns res.
var AjaxPro = {
    invoke: function (url, method, args, callback, context) {
        var xhr = window.XMLHttpRequest ? new XMLHttpRequest() : new ActiveXObject("Microsoft.XMLHTTP");
        var async = typeof callback == "function";
        var result = function () {
            var res = { value: null, error: null, request: xhr, context: context };
            try {
                var answer = JSON.parse(xhr.responseText);
                res.value = answer.value;
                res.error = answer.error;
            } catch (e) {
                res.error = { Message: xhr.responseText };
            }
            return res;
        };
        xhr.open("POST", url, async);
        xhr.setRequestHeader("Content-Type", "application/json; charset=utf-8");
        xhr.setRequestHeader("X-AjaxPro-Method", method);
        if (async) {
            xhr.onreadystatechange = function () {
                if (xhr.readyState == 4) callback(result());
            };
        }
        xhr.send(JSON.stringify(args));
        return async ? null : result();
    },
    register: function (typeName, url, methods) {
        var obj = window, parts = typeName.split(".");
        for (var i = 0; i < parts.length; i++) {
            obj = obj[parts[i]] = obj[parts[i]] || {};
        }
        for (var name in methods) {
            obj[name] = (function (method, params) {
                return function () {
                    var args = {};
                    for (var j = 0; j < params.length; j++) args[params[j]] = arguments[j];
                    return AjaxPro.invoke(url, method, args, arguments[params.length], arguments[params.length + 1]);
                };
            })(name, methods[name]);
        }
    }
};

// The questionnaire builder ($(el).questionnaireBuilder(options), started by QuestionnaireBuilderWidget): lists the
// template's merge fields (GetDocumentFields), puts a question for each field on a page of the user's choice, and
// saves the named questionnaire (CreateQuestionnaire), showing its id. Service calls are JSONP GETs under hostUrl.
(function ($) {
    'use strict';

    function call(hostUrl, method, data) {
        return $.ajax({ url: hostUrl + method, dataType: 'jsonp', data: { data: JSON.stringify(data) } });
    }

    $.fn.questionnaireBuilder = function (options) {
        return this.each(function () {
            var pageCount = 1;
            var name = $('<input type="text" class="qb-name"/>').val(options.outputName || '');
            var fields = $('<table class="qb-fields"><tr><th>Field</th><th>Question</th><th>Page</th></tr></table>');
            var addPage = $('<button type="button" class="qb-add-page">Add page</button>');
            var save = $('<button type="button" class="qb-save" disabled="disabled">Save</button>');
            var status = $('<div class="qb-status">Reading the template fields...</div>');
            $(this).empty().append($('<label>Questionnaire name </label>').append(name), fields, addPage, save, status);

            addPage.on('click', function () {
                pageCount++;
                fields.find('select.qb-page').append($('<option/>').text(pageCount));
            });

            call(options.hostUrl, 'GetDocumentFields', { guid: options.templateName }).done(function (reply) {
                $.each(reply.fields, function (i, field) {
                    var page = $('<select class="qb-page"/>');
                    for (var n = 1; n <= pageCount; n++) {
                        page.append($('<option/>').text(n));
                    }
                    fields.append($('<tr class="qb-field"/>').data('field', field).append(
                        $('<td class="qb-field-name"/>').text(field.name),
                        $('<td/>').append($('<input type="text" class="qb-question"/>').val(field.name)),
                        $('<td/>').append(page)));
                });
                status.text(reply.fields.length + ' fields in ' + options.templateName);
                save.prop('disabled', false);
            }).fail(function () {
                status.text('The template fields cannot be read.');
            });

            save.on('click', function () {
                if (!$.trim(name.val())) {
                    status.text('Name the questionnaire first.');
                    return;
                }
                var pages = [];
                for (var n = 1; n <= pageCount; n++) {
                    pages.push({ number: n, title: 'Page ' + n, questions: [] });
                }
                fields.find('tr.qb-field').each(function () {
                    var row = $(this), field = row.data('field');
                    pages[row.find('select.qb-page').val() - 1].questions.push(
                        { field: field.name, text: row.find('input.qb-question').val(), regionName: field.regionName });
                });
                save.prop('disabled', true);
                call(options.hostUrl, 'CreateQuestionnaire', {
                    mergeList: [options.templateName], questionnaireName: name.val(), outDocument: options.outputXml, pages: pages
                }).done(function (reply) {
                    status.text('Questionnaire saved, id ').append($('<span class="qb-id"/>').text(reply.id));
                }).fail(function () {
                    status.text('The questionnaire cannot be saved.');
                }).always(function () {
                    save.prop('disabled', false);
                });
            });
        });
    };
})(jQuery);

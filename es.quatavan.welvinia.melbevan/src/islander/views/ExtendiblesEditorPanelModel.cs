namespace es.quatavan.welvinia.melbevan.islander.views
{
}

-- advAboUsu: the patients related to a patient (icodpacprincipal -> icodpacrelacionado), both clientes.icodcli; id is the identity.
CREATE TABLE [dbo].[pacrelpac] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodpacprincipal] int NULL,
    [icodpacrelacionado] int NULL,
    CONSTRAINT [PK_pacrelpac] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO

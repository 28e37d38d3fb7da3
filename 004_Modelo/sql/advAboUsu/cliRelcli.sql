-- advAboUsu: the clients related to a client (icodcliprincipal -> icodclirelacionado); id is the identity.
CREATE TABLE [dbo].[cliRelcli] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodcliprincipal] int NULL,
    [icodclirelacionado] int NULL,
    CONSTRAINT [PK_cliRelcli] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
